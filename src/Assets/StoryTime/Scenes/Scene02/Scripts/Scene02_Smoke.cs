/*
 * Starts eight smoke puffs one after another by chaining the same clip along the objects. Once a
 * puff's clip has played past SmokeTime, it starts the clip on the next object, and its flag makes
 * that happen only once. The chain begins as soon as smoke1's clip is playing.
 */
using UnityEngine;

public class Scene02_Smoke : MonoBehaviour {
	
	public GameObject smoke1;
	public GameObject smoke2;
	public GameObject smoke3;
	public GameObject smoke4;
	public GameObject smoke5;
	public GameObject smoke6;
	public GameObject smoke7;
	public GameObject smoke8;
	public bool smoke1bool;
	public bool smoke2bool;
	public bool smoke3bool;
	public bool smoke4bool;
	public bool smoke5bool;
	public bool smoke6bool;
	public bool smoke7bool;
	public bool smoke8bool;
	/// <summary>
	/// Delay between puffs, measured in clip seconds. Start sets it to 1, so smoke2 starts just
	/// after one second of smoke1, and smoke8 starts roughly seven seconds after smoke1.
	/// </summary>
	public float SmokeTime;
	
	// Use this for initialization
	void Start () {
		
		SmokeTime = 1f;
		smoke1 = GameObject.Find ("smoke1");
		smoke2 = GameObject.Find ("smoke2");
		smoke3 = GameObject.Find ("smoke3");
		smoke4 = GameObject.Find ("smoke4");
		smoke5 = GameObject.Find ("smoke5");
		smoke6 = GameObject.Find ("smoke6");
		smoke7 = GameObject.Find ("smoke7");
		smoke8 = GameObject.Find ("smoke8");
		smoke1bool = false;
		smoke2bool = false;
		smoke3bool = false;
		smoke4bool = false;
		smoke5bool = false;
		smoke6bool = false;
		smoke7bool = false;
		smoke8bool = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Each flag is set before the next clip starts, so the following puff is started once even
		// though the time check stays true on later frames.
		if(smoke1.animation["Scene02_Smoke1"].time > SmokeTime && smoke1bool == false)
		{
			smoke1bool = true;
			smoke2.animation.Play ("Scene02_Smoke1");
		}
		if(smoke2.animation["Scene02_Smoke1"].time > SmokeTime && smoke2bool == false)
		{
			smoke2bool = true;
			smoke3.animation.Play ("Scene02_Smoke1");
		}
		if(smoke3.animation["Scene02_Smoke1"].time > SmokeTime && smoke3bool == false)
		{
			smoke3bool = true;
			smoke4.animation.Play ("Scene02_Smoke1");
		}
		if(smoke4.animation["Scene02_Smoke1"].time > SmokeTime && smoke4bool == false)
		{
			smoke4bool = true;
			smoke5.animation.Play ("Scene02_Smoke1");
		}
		if(smoke5.animation["Scene02_Smoke1"].time > SmokeTime && smoke5bool == false)
		{
			smoke5bool = true;
			smoke6.animation.Play ("Scene02_Smoke1");
		}
		if(smoke6.animation["Scene02_Smoke1"].time > SmokeTime && smoke6bool == false)
		{
			smoke6bool = true;
			smoke7.animation.Play ("Scene02_Smoke1");
		}
		if(smoke7.animation["Scene02_Smoke1"].time > SmokeTime && smoke7bool == false)
		{
			smoke7bool = true;
			smoke8.animation.Play ("Scene02_Smoke1");
		}

	}
}
