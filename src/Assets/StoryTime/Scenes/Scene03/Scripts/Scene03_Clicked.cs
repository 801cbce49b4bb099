using UnityEngine;

public class Scene03_Clicked : MonoBehaviour 
{
	public GameObject Manager;
	
	void Awake()
	{
		Manager = GameObject.Find("SceneManager");
	}
	
	//-------------------------------------------
	// Only pay attention when mouse click hits the exact collider object.
	//-------------------------------------------
	void OnMouseUp()
	{
		Manager.GetComponent<Scene03>().SomethingWasClicked(gameObject.name);
	}
}
