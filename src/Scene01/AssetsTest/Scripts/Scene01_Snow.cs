/*
 * Plays the "Scene01_Snow" clip once after a random delay of 0 to 2 seconds, so separate copies
 * start at different times.
 */
using UnityEngine;

public class Scene01_Snow : MonoBehaviour {
	
	public bool StartSnow;
	public float Countdown;
	
	void Start()
	{
		StartSnow = false;
		Countdown = Random.Range(0f, 2f);
	}
	
	void Update()
	{
		if (!StartSnow)
		{
			Countdown -= Time.deltaTime;
			if (Countdown <= 0)
			{
				animation.Play("Scene01_Snow");
				StartSnow = true;
			}
		}
	}
	
}
