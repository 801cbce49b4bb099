/*
 * Runs a rabbit that, when clicked during its Idle2 loop, plays one of two clips with timed
 * sounds. WhatScene picks which manager is read: false reads Scene05's CheeseOnFloor, true reads
 * Scene06's Story05. In Scene05, playing the Cheese clip to its end puts the cheese on the floor
 * by swapping the animated cheese for the interactive one. Three seconds before that end, the
 * rabbit tells the mouse to jump, once.
 */
using UnityEngine;

public class Scene05_RabbitA : MonoBehaviour 
{
	public GameObject Object;
	
	public GameObject Manager; 
	public GameObject Cheese;
	public GameObject CheeseAnim;
	
	public GameObject Mouse;
	
	public bool WhatScene;
	public bool StartRabbit;
	
	public bool GateMouseJump;
	
	public GameObject SoundManager;

	// Use this for initialization
	void Start () 
	{
		SoundManager = GameObject.Find("SoundScript");	
		
		Manager = GameObject.Find ("SceneManager");	
		
		StartRabbit = false;
		
		Cheese = GameObject.Find ("CheeseInt");
		CheeseAnim = GameObject.Find ("cheese");
		
		Mouse = GameObject.Find ("MouseMAIN");
		
		GateMouseJump = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Idle2 is restarted whenever nothing plays, which keeps clicks responsive, since every
		// click branch requires Idle2.
		if (Object.animation.isPlaying == false)
		{			
			Object.animation.Play("Idle2");
		}
		
		// This fires after the Cheese clip has played past its end; Stop rewinds the clip, so the
		// hand-off runs once per play.
		if(Object.animation["Cheese"].time > Object.animation["Cheese"].length)
		{		
			Object.animation.Stop();
			
			Manager.GetComponent<Scene05>().CheeseOnFloor = true; 
			Cheese.gameObject.SetActive(true);
			CheeseAnim.gameObject.SetActive(false);			
		}
		
		// GateMouseJump is never cleared here, so the jump runs at most once per scene load; for a
		// 10 s clip it fires once time exceeds 7 s.
		if(Object.animation["Cheese"].time > Object.animation["Cheese"].length-3.0f  && GateMouseJump == false)
		{		
			GateMouseJump = true;
			Mouse.GetComponent<Scene05_Mouse>().MouseJump();
		}
	}
	
	void OnMouseUp()  
	{
		if (WhatScene == false)
		{
			// Before the cheese is on the floor, a click plays the Cheese clip; after that, it
			// plays Wave.
			if(Manager.GetComponent<Scene05>().CheeseOnFloor == false)
			{ 
				if(Object.animation.IsPlaying("Idle2"))
				{
					Object.animation.Play("Cheese");
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_drawer_open(0.0f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_look(3.15f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_cheese(4.8f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_look(5.6f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_drawer_close(7.18f);
				}
			}
			else if(Manager.GetComponent<Scene05>().CheeseOnFloor == true)
			{
				if(Object.animation.IsPlaying("Idle2"))	
				{
					Object.animation.Play("Wave");
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_drawer_open(0.0f);
					SoundManager.GetComponent<AllSounds>().sound_wolf_fast(0.3f);//прыг зайца
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_happy(1.5f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_drawer_close(6.6f);
				}
			}
		}
		else if (WhatScene == true)
		{
			if(Manager.GetComponent<Scene06>().Story05 == false)
			{ 
				if(Object.animation.IsPlaying("Idle2"))
				{
					Object.animation.Play("Scared");
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_drawer_open(0.0f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_scared(2.88f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_drawer_close(3.85f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_look2(1.1f);
				}
			}
			else if(Manager.GetComponent<Scene06>().Story05 == true)
			{
				if(Object.animation.IsPlaying("Idle2"))	
				{
					Object.animation.Play("Wave");
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_drawer_open(0.0f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_look(0.4f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_happy(2.0f);
					SoundManager.GetComponent<AllSounds>().sound_rabbit_shy_drawer_close(6.6f);
				}
			}
		}
	}
}
