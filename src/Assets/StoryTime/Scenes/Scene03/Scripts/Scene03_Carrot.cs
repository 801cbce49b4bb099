/*
 * Lets the player drag a carrot to the gray rabbit. While the rabbit has no carrot, dragging moves
 * the carrot under the mouse at a fixed depth with physics on, and on release it glides back to
 * its start. When the rabbit's trigger sets TakePosition, Update hands the carrot over and
 * disables it.
 */
using UnityEngine;

public class Scene03_Carrot : MonoBehaviour {
	
	public GameObject RabbitB;
	public GameObject Object;
	public GameObject SoundManager;
	public Vector3 SpoonLocation;
	public Vector3 SpoonStartLocation;
	public bool GoBack;
	public bool TakePosition;
	public float Speed;
	
	// Use this for initialization
	void Start () {
		
		RabbitB = GameObject.Find("RabbitBMAIN");
		SoundManager = GameObject.Find("SoundScript");
		TakePosition = false;
		SpoonStartLocation = gameObject.transform.position;
		Speed = 7.5f;
		
	}
	
	void OnMouseDrag () { 
		
		if(RabbitB.GetComponent<Scene03_RabbitB>().HasCarrot == false && TakePosition == false && GoBack == false)
		{
			    SpoonLocation = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				SpoonLocation.z = -0.95f;
				gameObject.transform.position = SpoonLocation;
				// The body is non-kinematic only while dragged; the trip back sets it kinematic
				// again.
				gameObject.rigidbody2D.isKinematic = false;
		}		
	}
	
	void OnMouseUp()
	{
		if(GoBack == false && TakePosition == false)
		{
			GoBack = true;
		}		
	}
	
	void Update()
	{
					
		if(GoBack == true && TakePosition == false)
		{
			gameObject.rigidbody2D.isKinematic = true;
        	float step = Speed * Time.deltaTime;
        	gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, SpoonStartLocation , step);
			
		}
		
		// MoveTowards stops exactly on the target, so this equality ends the return.
		if(GoBack == true && gameObject.transform.position == SpoonStartLocation)
		{
			GoBack = false;
		}
		
		if(TakePosition == true)
		{			
			RabbitB.GetComponent<Scene03_RabbitB>().HasCarrot = true;
			Object.animation.Play("Carrot");
			SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_carrot2(0.0f);
			// Disabling the object stops its Update, so the handover runs once.
			gameObject.SetActive(false);
		}
		
	}
	
}
