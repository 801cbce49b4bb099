/*
 * Loops the owl's Idle1, and on a click plays Interactive1 with three delayed sounds.
 */
using UnityEngine;

public class Scene03_Owl : MonoBehaviour {

	public float QDelay;
	public GameObject Object;
	public GameObject SoundManager;
	public bool ChangeSpeed;
	
	// Use this for initialization
	void Start () 
	{
		
		SoundManager = GameObject.Find("SoundScript");	
		ChangeSpeed = true;
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(!Object.animation.isPlaying)
		{	
			Object.animation.Play("Idle1");
		}
		
		if(Object.animation.IsPlaying("Interactive1"))
		{
			if(Object.animation["Interactive1"].normalizedTime > 0.14f && ChangeSpeed == false)
			{
				Object.animation ["Interactive1"].speed = 1f;
				ChangeSpeed = true;
			}
		}
		
	}
	
	void OnMouseUp ()
	{	
		if(!Object.animation.IsPlaying("Interactive1")){
			
			ChangeSpeed = false;
			// Starts at 8x speed; Update drops it to 1x once past 14% of the clip, so only the
			// opening part runs fast.
			Object.animation ["Interactive1"].speed = 8.0f;
			Object.animation.Play("Interactive1");

			// The numbers are delay arguments passed to AllSounds, and they stagger the three
			// sounds.
			SoundManager.GetComponent<AllSounds>().sound_owl_fall(0.6f);
			SoundManager.GetComponent<AllSounds>().sound_owl_angry(3.125f);
			SoundManager.GetComponent<AllSounds>().sound_snowman_carrot(0.25f);
			
		}		
	}
	
}
