/*
 * At scene start, stops the shared music source and assigns this scene's clip without starting
 * playback.
 */
using UnityEngine;

public class SceneMusicHandler : MonoBehaviour {

	public AudioClip clip;								// Background music for the scene

	void Start () {
		Singleton<Toolbox>.Instance.musicAudioSource.Stop ();
		Singleton<Toolbox>.Instance.musicAudioSource.clip = clip;
	}
	
	void Update () {
	
	}

}
