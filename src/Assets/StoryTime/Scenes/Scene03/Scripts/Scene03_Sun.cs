/*
 * Loops the sun's Idle. A click during Idle plays a hide sound and UpDown at double speed, and
 * after that Idle resumes at normal speed.
 */
using UnityEngine;

public class Scene03_Sun : MonoBehaviour {
	
	public float QDelay;
	public GameObject Object;
	public GameObject SoundManager;
	
	// Use this for initialization
	void Start () {
		
		SoundManager = GameObject.Find("SoundScript");	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!Object.animation.isPlaying)
		{
			Object.animation ["Idle"].speed = 1f;
			Object.animation.Play("Idle");
		}
		
	}
	
	void OnMouseUp ()
	{	
		if(Object.animation.IsPlaying("Idle")){
			
			SoundManager.GetComponent<AllSounds>().sound_sun_hide(0.0f);
			Object.animation ["UpDown"].speed = 2f;
			Object.animation.Play("UpDown");

		}		
	}	
}
