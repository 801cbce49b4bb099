/*
 * Passes a mouse release to Scene02.SomethingWasClicked with this object's name, so the name
 * decides the reaction.
 */
using UnityEngine;

public class Scene02_Clicked : MonoBehaviour {
	
	public GameObject Manager;
	
	void Awake()
	{
		Manager = GameObject.Find("SceneManager");
	}
	
	void OnMouseUp()
	{
		Manager.GetComponent<Scene02>().SomethingWasClicked(this.gameObject.name);
	}
	
}
