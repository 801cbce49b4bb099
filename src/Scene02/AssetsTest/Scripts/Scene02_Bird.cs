/*
 * Idles, and plays a "Random" clip every 3 to 5 seconds. A click queues "Interactive" and plays
 * the object's audio after the time left in Idle.
 */
using UnityEngine;

public class Scene02_Bird : MonoBehaviour {
	
	
	
	public float QDelay;
	public float Countdown;
	
	
	void Update () {
		
		if (!animation.isPlaying)
		{
			animation.Play("Idle");
		}
		Countdown -= Time.deltaTime;
		if (Countdown <= 0)
		{
			animation.PlayQueued("Random",QueueMode.PlayNow);
			Countdown = Random.Range(3f, 5f);
		}
	}
	
	void OnMouseUp()
	{
		// For example, an Idle of length 2 at time 0.5 gives a 1.5 s delay.
		QDelay = animation["Idle"].length - animation["Idle"].time;
		audio.PlayDelayed(QDelay);
		animation.PlayQueued("Interactive",QueueMode.PlayNow);
	}

}
