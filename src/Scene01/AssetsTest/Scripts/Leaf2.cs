/*
 * Plays the "Leaf2" animation once, after a random delay between Min and Max that Start draws;
 * StartSnow latches so it never restarts.
 */
using UnityEngine;

public class Leaf2 : MonoBehaviour {
	
	public bool StartSnow;
	public float Countdown;
	public float Min;
	public float Max;
	
	void Start()
	{
		StartSnow = false;
		Countdown = Random.Range(Min, Max);
	}
	
	void Update()
	{
		if (!StartSnow)
		{
			Countdown -= Time.deltaTime;
			if (Countdown <= 0)
			{
				animation.Play("Leaf2");
				StartSnow = true;
			}
		}
	}
	
}
