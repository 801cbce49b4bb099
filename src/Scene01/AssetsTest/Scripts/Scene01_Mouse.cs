/*
 * Keeps the character idling and plays a "Random" clip every 3 to 5 seconds while Idle runs. A
 * click plays one of two interactive clips, each with Clip1's sound.
 */
using UnityEngine;

public class Scene01_Mouse : MonoBehaviour {
	
	public float QDelay;
	public float Countdown;
	public SoundAssetM Clip1;
	
	private void PlaySound(SoundAssetM sa)
	{
		audio.PlayOneShot(sa.clip, sa.volume);
	}
	
	void Update()
	{
		if (!animation.isPlaying)
		{
			animation.Play("Idle");
		}
		
		Countdown -= Time.deltaTime;
		// Countdown keeps falling while other clips play, so Random starts on the first Idle frame
		// after it runs out.
		if (Countdown <= 0 && animation.IsPlaying("Idle"))
		{
			animation.PlayQueued("Random",QueueMode.PlayNow);
			Countdown = Random.Range(3f, 5f);
		}
	}
	
	void OnMouseUp()
	{
		// Clicks are ignored while either interactive clip is playing.
		if (!animation.IsPlaying("Interactive") && !animation.IsPlaying("Interactive2"))
		{
			int choice = (int)Random.Range(0,1.9999f);
			if (choice == 0)
			{
				animation.Play("Interactive");
				PlaySound(Clip1);
			}
			else if (choice == 1)
			{
				animation.Play("Interactive2");
				PlaySound(Clip1);
			}
		}
	}
	
}
