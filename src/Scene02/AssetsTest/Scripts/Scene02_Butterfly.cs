/*
 * Flies away on a click and comes back 4 to 6 seconds later, playing random idles in between.
 * Update copies ActualLocationObject's position every frame. A click jumps to that point and plays
 * one of three Away clips. When the countdown runs out, it snaps back to StartLocation and plays
 * one of three Back clips.
 */
using UnityEngine;

public class Scene02_Butterfly : MonoBehaviour {
	
	public Vector3 StartLocation;
	public Vector3 ActualLocation;
	public GameObject ActualLocationObject;
	public float Countdown;
	
	public bool IsAway;
	
	void Start()
	{
		StartLocation = transform.position;
		IsAway = false;
		Countdown = Random.Range(4f, 6f);
	}
	
	void OnMouseUp()
	{
		// A second click while away replays an Away clip but does not reset Countdown.
		transform.position = ActualLocation;
		
		int choice = (int)Random.Range(0,2.9999f);
		if (choice == 0)
		{
			animation.Play("Away1");
		}
		else if (choice == 1)
		{
			animation.Play("Away2");	
		}
		else if (choice == 2)
		{
			animation.Play("Away3");
		}
		IsAway = true;
	}
	
	void Update()
	{
		ActualLocation = ActualLocationObject.transform.position;
		
		// Countdown runs only while away, so the first 4 to 6 s from Start is kept for the first
		// trip.
		if(IsAway)
			Countdown -= Time.deltaTime;
		
		// A random idle starts whenever no clip is playing, including between flying away and
		// coming back.
		if (!animation.isPlaying)
		{
			int choice = (int)Random.Range(0,2.9999f);
			if (choice == 0)
			{
				animation.Play("Idle1");
			}
			else if (choice == 1)
			{
				animation.Play("Idle2");	
			}
			else if (choice == 2)
			{
				animation.Play("Idle3");
			}
		}
		
		if (Countdown <= 0)
		{
			transform.position = StartLocation;
			
			int choice = (int)Random.Range(0,2.9999f);
			if (choice == 0)
			{
				animation.Play("Back1");
			}
			else if (choice == 1)
			{
				animation.Play("Back2");	
			}
			else if (choice == 2)
			{
				animation.Play("Back3");
			}
			IsAway = false;
			Countdown = Random.Range(4f, 6f);
		}
	}
}
