/*
 * Lets the player drag the grandmother's loose shoe once Scene01 sets CanMoveShoe, and slides it
 * back to its start point when released. Scene01_ShoePlace sets TakePosition from its trigger.
 * Update then shows the worn shoes again, clears Scene01's CanMoveShoe and ShoeDropped, puts this
 * shoe back and deactivates it.
 */
using UnityEngine;

public class Scene01_Shoe : MonoBehaviour {
	
	public GameObject Manager;
	
	public GameObject GrandShoe1;
	public GameObject GrandShoe2;
	
	public Vector3 SpoonLocation;
	public Vector3 SpoonStartLocation;
	public bool GoBack;
	public bool TakePosition;
	
	public float Speed;
	
	
	void Start()
	{
		Manager = GameObject.Find("SceneManager");
		GrandShoe1 = GameObject.Find("Kapec_gora_lewy1");
		GrandShoe2 = GameObject.Find("Kapec_srodek_lewy1");
		TakePosition = false;
		// The start point is captured once. Both the slide back and the final reset use it.
		SpoonStartLocation = transform.position;
		Speed = 7.5f;
	}
	
	void OnMouseDrag()
	{
		if (Manager.GetComponent<Scene01>().CanMoveShoe && !TakePosition && !GoBack)
		{
			// Turns the mouse position into world space and fixes z at -0.1. Physics is switched
			// on while dragging, and Update switches it off again on the way back.
			SpoonLocation = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			SpoonLocation.z = -.1f;
			transform.position = SpoonLocation;
			rigidbody2D.isKinematic = false;
		}
	}
	
	void OnMouseUp()
	{
		if(!TakePosition & !GoBack)
		{
			GoBack = true;
		}
	}
	
	void Update()
	{
		if(GoBack && !TakePosition)
		{	
			rigidbody2D.isKinematic = true;
			float step = Speed * Time.deltaTime;
			// Moves at most Speed*deltaTime per frame: 7.5 units per second, or 0.125 units at 60
			// fps.
			transform.position = Vector3.MoveTowards(transform.position, SpoonStartLocation, step);
		}
		// MoveTowards returns the exact target once the step covers the rest of the distance, so
		// this test ends the slide back.
		if (GoBack && (transform.position == SpoonStartLocation))
		{
			GoBack = false;
		}
		
		// Resetting in this order re-arms Scene01: the worn shoes reappear and clicking SHOE can
		// start a new drop.
		if (TakePosition)
		{
			GrandShoe1.gameObject.SetActive(true);
			GrandShoe2.gameObject.SetActive(true);
			Manager.GetComponent<Scene01>().CanMoveShoe = false;
			Manager.GetComponent<Scene01>().ShoeDropped = false;
			TakePosition = false;
			transform.position = SpoonStartLocation;
			rigidbody2D.isKinematic = true;
			gameObject.SetActive(false);
		}
		
	}
	
}
