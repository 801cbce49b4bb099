/*
 * Runs the scene's mouse: it loops Idle3 whenever nothing is playing. A click during an idle plays
 * Wave if Scene06's Story05 is true and Scared if it is false, each with its own timed sounds.
 */
using UnityEngine;

public class Scene06_Mouse : MonoBehaviour 
{
	public float QDelay;
	
	public GameObject Manager; 
	
	public GameObject Object2;
	
	public GameObject SoundManager;

	// Use this for initialization
	void Start () 
	{
		SoundManager = GameObject.Find("SoundScript");	
		
		Manager = GameObject.Find ("SceneManager");	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Object2.animation.isPlaying == false)
		{			
			Object2.animation.Play("Idle3");

		}
	}
	
	void OnMouseUp()  
	{
		// A click during Wave or Scared is ignored; once that clip ends, Update's fallback to
		// Idle3 makes clicks count again.
		if(Object2.animation.IsPlaying("Idle2") || Object2.animation.IsPlaying("Idle3"))
		{
			if (Manager.GetComponent<Scene06>().Story05 == true)
			{
				Object2.animation.Play("Wave");
				SoundManager.GetComponent<AllSounds>().sound_mouse_door_open(0.0f);
				SoundManager.GetComponent<AllSounds>().sound_mouse_squeak(0.5f);
				SoundManager.GetComponent<AllSounds>().sound_mouse_door_close(3.04f);		
			}
			else if (Manager.GetComponent<Scene06>().Story05 == false)
			{
				Object2.animation.Play("Scared");
				SoundManager.GetComponent<AllSounds>().sound_mouse_door_open(0.0f);
				SoundManager.GetComponent<AllSounds>().sound_mouse_squeak3(0.6f);
				SoundManager.GetComponent<AllSounds>().sound_mouse_door_close(2.2f);
			}
		}
	}
}
