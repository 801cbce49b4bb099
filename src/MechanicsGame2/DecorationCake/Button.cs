/*
 * Clicking this object forwards the press to the Oven component found by name at start.
 */
using UnityEngine;

public class Button : MonoBehaviour 
{
	public GameObject Manager;
	public GameObject Oven;
	public Renderer ButtonRenderer;
	void Start () 
	{
		Oven = GameObject.Find("Oven");
		ButtonRenderer = gameObject.GetComponent<SpriteRenderer>();
	
	}
	
	void OnMouseDown() 
	{
		Oven.GetComponent<Oven>().ButtonPressed();
	}
}
