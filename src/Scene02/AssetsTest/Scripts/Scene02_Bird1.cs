/*
 * Idles, and plays "Random" with one of four bird songs through the shared sound script; the first
 * time comes after 6 to 10 seconds and later ones every 4 to 17. A click plays "Interactive".
 */
using UnityEngine;

public class Scene02_Bird1 : MonoBehaviour {
	
	public float QDelay;
	public float Countdown;
	
	public GameObject AllSoundsSide2;
	
	void Start()
	{
		AllSoundsSide2 = GameObject.Find("SoundScript");
		Countdown = Random.Range(6f, 10f);
	}
	
	void Update()
	{
		if (!animation.isPlaying)
		{
			animation.Play("Idle");
		}
		
		Countdown -= Time.deltaTime;
		// This fires only while Idle runs, so an expired countdown waits until Interactive or
		// Random has finished.
		if (Countdown <= 0 && animation.IsPlaying("Idle"))
		{
			animation.Play("Random");
			
			// The integer Random.Range leaves out 4, so each of the four songs has one chance in
			// four.
			int choice = Random.Range(0,4);
			if (choice == 0)
			{
				// QDelay is only set in the inspector and is passed as-is to each song.
				AllSoundsSide2.GetComponent<AllSounds>().sound_bird_sing_01(QDelay);
			}
			if (choice == 1)
			{
				AllSoundsSide2.GetComponent<AllSounds>().sound_bird_sing_02(QDelay);
			}
			if (choice == 2)
			{
				AllSoundsSide2.GetComponent<AllSounds>().sound_bird_sing_03(QDelay);
			}
			if (choice == 3)
			{
				AllSoundsSide2.GetComponent<AllSounds>().sound_bird_sing_04(QDelay);
			}
			
			Countdown = Random.Range(4f, 17f);
		}
	}
	
	void OnMouseUp()
	{
		animation.Play("Interactive");
	}

}
