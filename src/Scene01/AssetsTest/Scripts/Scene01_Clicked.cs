/*
 * Passes a mouse release to Scene01.SomethingWasClicked with this object's name, so the name
 * decides the reaction.
 */
using UnityEngine;

public class Scene01_Clicked : MonoBehaviour {
	
	public GameObject Manager;
	
	void Awake()
	{
		Manager = GameObject.Find("SceneManager");
	}
	
	void OnMouseUp()
	{
		Manager.GetComponent<Scene01>().SomethingWasClicked(this.gameObject.name);
	}
	
}
