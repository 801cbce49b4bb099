/*
 * Plays the gray rabbit's Idle, an occasional Random look and a click reaction until it receives
 * the carrot, then loops Eat. Any collider that enters its trigger tells the carrot to hand itself
 * over, and the carrot then sets HasCarrot.
 */
using UnityEngine;

public class Scene03_RabbitB : MonoBehaviour {
	
	public float QDelay;
	public float Countdown;
	public GameObject Carrot;
	public bool HasCarrot;
	public GameObject Object;
	public GameObject SoundManager;
	
	// Use this for initialization
	void Start () {
		
		HasCarrot = false;
		Carrot = GameObject.Find("Carrot");	
		Countdown = Random.Range(6.0f, 10.0f);
		SoundManager = GameObject.Find("SoundScript");
		
	}
	
	// Update is called once per frame
	void Update () {

		if(!Object.animation.isPlaying)
		{
			if(HasCarrot)
			{			
				// Eat restarts each time it ends and plays its sound each time.
				Object.animation.Play("Eat");
				SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_carrot(QDelay);
			}
			else if(HasCarrot == false)
			{
				Object.animation.Play("Idle");
			}
			
		}
		
		Countdown -= Time.deltaTime;
        // Once the rabbit has the carrot, Idle no longer plays, so the random looks stop.
        if (Countdown <= 0.0f && Object.animation.IsPlaying("Idle"))
        {
			Object.animation.Play("Random");
			SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_look(0.0f);
			SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_look2(0.0f);
			Countdown = Random.Range(6.0f, 10.0f);
        }	
		
	}
	

	//trigger is collider when the rigibody collides with this gameobject
	void OnTriggerEnter2D(Collider2D product)
    {
		if(HasCarrot == false)
		{
			Carrot.GetComponent<Scene03_Carrot>().TakePosition = true;
		}    
    }

	void OnMouseUp ()
	{	
		// Clicks do nothing once the carrot has been eaten or while Interactive plays.
		if(!HasCarrot  && !Object.animation.IsPlaying("Interactive")){
			
			SoundManager.GetComponent<AllSounds>().sound_rabbit_gray_question(QDelay);
			Object.animation.Play("Interactive");
			
		}		
	}	
}
