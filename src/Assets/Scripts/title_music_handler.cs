using UnityEngine;

public class TitleMusicHandler : MonoBehaviour {

	public AudioClip clip;

	// Use this for initialization
	void Start () {

		// lazy. if runs instead of playing again if it's already running
		if( Singleton<Toolbox>.Instance.musicAudioSource.clip == null || clip.name != Singleton<Toolbox>.Instance.musicAudioSource.clip.name ) {
			Singleton<Toolbox>.Instance.musicAudioSource.Stop ();
			Singleton<Toolbox>.Instance.musicAudioSource.clip = clip;
			Singleton<Toolbox>.Instance.musicAudioSource.Play ();
		}

	}
	
	// Update is called once per frame
	void Update () {
	}


}
