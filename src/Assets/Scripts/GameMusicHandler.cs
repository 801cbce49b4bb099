using UnityEngine;

public class GameMusicHandler : MonoBehaviour {

    public AudioClip clip;

	// Use this for initialization
	void Start () {

        // Restarts music only when the clip name differs, so scenes sharing a track keep it
        // playing.
        if(Toolbox.Instance.musicAudioSource.clip == null || clip.name != Toolbox.Instance.musicAudioSource.clip.name)
        {
            Toolbox.Instance.musicAudioSource.Stop();
            Toolbox.Instance.musicAudioSource.clip = clip;
            Toolbox.Instance.musicAudioSource.Play();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
