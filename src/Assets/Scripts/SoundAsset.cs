using UnityEngine;

// A sound as the inspector sets it: the clip, its delay and its volume.
[System.Serializable]
public class SoundAsset
{
	public AudioClip clip;
	public float delay;
	public float volume = 1.0f;
}
