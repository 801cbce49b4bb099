using UnityEngine;

// A sound an animal plays on its own AudioSource: the clip and its volume.
[System.Serializable]
public class SoundAssetM
{
	public AudioClip clip;
	public float volume = 1.0f;
}
