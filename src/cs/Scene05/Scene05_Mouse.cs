/*
 * Runs a mouse character's idle loop, cheese pickup and click reactions. Update switches between
 * two idle clips depending on HasCheese. When the Cheese clip has run past its length, Update
 * marks the cheese as taken and hides the manager's CheeseMouse object. MouseJump is called from
 * Scene05_RabbitA near the end of the rabbit's Cheese clip.
 */
using UnityEngine;

public class Scene05_Mouse : MonoBehaviour 
{
	public float QDelay;
	
	public float Countdown;
	
	public GameObject Manager; 
	public GameObject Cheese;
	
	public bool HasCheese;
	
	public GameObject Object2;
	
	public GameObject SoundManager;

	// Use this for initialization
	void Start () 
	{
		SoundManager = GameObject.Find("SoundScript");	
		
		HasCheese = false;
		Cheese = GameObject.Find ("CheeseAnim");
		
		Manager = GameObject.Find ("SceneManager");
	
		Countdown = Random.Range(6f, 10f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// An idle restarts whenever nothing is playing, so the clicks below, which only respond
		// during Idle2 or Idle3, become possible again.
		if (Object2.animation.isPlaying == false)		{			
			if (HasCheese == true) {Object2.animation.Play("Idle3");}
			else if (HasCheese == false) {Object2.animation.Play("Idle2");}		
		}
		
		if (HasCheese == false)
		{
			// This block runs only after the Cheese clip has played past its end, and setting
			// HasCheese makes it happen once.
			if(Object2.animation["Cheese"].time > Object2.animation["Cheese"].length)
			{		
				HasCheese = true;
				Object2.animation.Stop();
				
				Manager.GetComponent<Scene05>().CheeseMouse.SetActive(false);			
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D product) 
	{
		// Once the mouse holds cheese, colliders that enter are ignored; before that, the entering
		// collider must carry Scene05_Cheese.
		if(!HasCheese){
			product.GetComponent<Scene05_Cheese>().TakePosition = true; //берет позицию сыра
		}
	}
	
	void OnMouseUp()  
	{
		if(Object2.animation.IsPlaying("Idle2") || Object2.animation.IsPlaying("Idle3"))
		{
			if (HasCheese == true)
			{
				Object2.animation.Play("Wave");
				SoundManager.GetComponent<AllSounds>().sound_mouse_door_open(0.0f);
				SoundManager.GetComponent<AllSounds>().sound_mouse_squeak(0.5f);
				SoundManager.GetComponent<AllSounds>().sound_mouse_door_close(3.04f);		
			}
			else if (HasCheese == false)
			{
				Object2.animation.Play("Happy");
				SoundManager.GetComponent<AllSounds>().sound_mouse_squeak(0.0f);
			}
		}
	}
	
	public void MouseJump()
	{
		if (HasCheese == false)
		{
			Object2.animation.Play("Happy");
			SoundManager.GetComponent<AllSounds>().sound_mouse_squeak(0.0f);
		}
	}
}
