/*
 * Loops the bird's Idle, and every 6 to 15 seconds plays a faster Random clip with one of four
 * songs. A click plays Interactive with a crazy song unless Interactive is already playing.
 */
using UnityEngine;

public class Scene03_GreenBird : MonoBehaviour {
	
	public float QDelay;
	public float Countdown;
	public GameObject Object;
	public GameObject SoundManager;
	
	// Use this for initialization
	void Start () {
		
		SoundManager = GameObject.Find("SoundScript");	
		Countdown = Random.Range(6.0f, 15.0f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!Object.animation.isPlaying)
		{
			Object.animation ["Idle"].speed = 1f;
			Object.animation.Play("Idle");
		}
		
		Countdown -= Time.deltaTime;
        // Fires only while Idle plays, so during other clips the countdown waits below zero until
        // Idle resumes.
        if (Countdown <= 0.0f && Object.animation.IsPlaying("Idle"))
        {
			Object.animation ["Random"].speed = 1.3f;
			Object.animation.Play("Random");
			
			//bird random sound choice
			int SoundChoice = (int)Random.Range(0, 3.9999f);
			if(SoundChoice == 0)
			{
				SoundManager.GetComponent<AllSounds>().sound_bird_sing_01(QDelay);
			}
			if(SoundChoice == 1)
			{
				SoundManager.GetComponent<AllSounds>().sound_bird_sing_02(QDelay);
			}
			if(SoundChoice == 2)
			{
				SoundManager.GetComponent<AllSounds>().sound_bird_sing_03(QDelay);
			}
			if(SoundChoice == 3)
			{
				SoundManager.GetComponent<AllSounds>().sound_bird_sing_04(QDelay);
			}
			
			Countdown = Random.Range(6.0f, 15.0f);
        }	
		
	}
	
	void OnMouseUp ()
	{	
		if(!Object.animation.IsPlaying("Interactive")){
			
			SoundManager.GetComponent<AllSounds>().sound_bird_sing_crazy(QDelay);
			Object.animation ["Interactive"].speed = 1.36f;
			Object.animation.Play("Interactive");
			
		}		
	}	
}
