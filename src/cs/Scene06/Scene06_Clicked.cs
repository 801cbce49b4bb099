/*
 * Passes a mouse-up on this object to Scene06 as the object's own name.
 */
using UnityEngine;

public class Scene06_Clicked : MonoBehaviour 
{
	public GameObject Manager; 

	void Awake ()
	{
		Manager = GameObject.Find ("SceneManager");
	}

	void OnMouseUp()  
	{
	     Manager.GetComponent<Scene06>().SomethingWasClicked( name );
	} 
}
