/*
 * Passes a mouse-up on this object to Scene07 as the object's own name.
 */
using UnityEngine;

public class Scene07_Clicked : MonoBehaviour 
{
	public GameObject Manager; 

	void Awake ()
	{
		Manager = GameObject.Find ("SceneManager");
	}

	void OnMouseUp()  
	{
	     Manager.GetComponent<Scene07>().SomethingWasClicked( name );
	} 
}
