/*
 * Loops the squirrel's Idle, every 7 to 15 seconds plays Random at 1.25x with a nut sound, and
 * plays Interactive on click.
 */
using UnityEngine;

public class Scene03_Squirrell : MonoBehaviour {
	
	public float QDelay;
	public float Countdown;
	public GameObject Object;
	public GameObject SoundManager;
	
	// Use this for initialization
	void Start () {
		
		SoundManager = GameObject.Find("SoundScript");	
		Countdown = Random.Range(7.0f, 15.0f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!Object.animation.isPlaying)
		{
			// Resets Random's speed before returning to Idle.
			Object.animation ["Random"].speed = 1f;
			Object.animation.Play("Idle");
		}
		
		Countdown -= Time.deltaTime;
        // Checked only while Idle plays, so a countdown that is due waits out Interactive.
        if (Countdown <= 0.0f && Object.animation.IsPlaying("Idle"))
        {
			Object.animation ["Random"].speed = 1.25f;
			Object.animation.Play("Random");
			SoundManager.GetComponent<AllSounds>().sound_squirrel_nut(QDelay);
			
			Countdown = Random.Range(7.0f, 15.0f);
        }	
		
	}
	
	void OnMouseUp ()
	{	
		if(!Object.animation.IsPlaying("Interactive")){
			
			Object.animation ["Interactive"].speed = 1f;
			Object.animation.Play("Interactive");

		}		
	}	
}
