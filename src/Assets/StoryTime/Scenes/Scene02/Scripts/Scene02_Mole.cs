/*
 * Runs two moles that come up one at a time. The first Update hides Mole2 and brings Mole1 up with
 * Enter. Once an Enter or Enter2 clip runs past its length, that mole becomes active and can be
 * clicked. A click calls Mole1Clicked or Mole2Clicked, which plays Exit and clears the flag; when
 * that Exit has finished, Update brings the other mole up, so the two take turns. Whenever a mole
 * has nothing playing, it loops Idle if active or Under if not.
 */
using UnityEngine;

public class Scene02_Mole : MonoBehaviour {
	
	/// <summary>
	/// Start leaves this false, so the opening block runs on the first Update only.
	/// </summary>
	public bool Hidden;
	public GameObject Mole1;
	public GameObject Mole2;
	public bool Mole1Active;
	public bool Mole2Active;
	public GameObject AllSoundsSide2;
	/// <summary>
	/// Set when Mole2 first enters; later entries use Enter2 and skip SetActive.
	/// </summary>
	public bool FirstMole2Activation;
	
	
	// Use this for initialization
	void Start () {

		//Sounds
		AllSoundsSide2 = GameObject.Find("SoundScript");
		
		//Mole
		Mole1 = GameObject.Find("Mole1");
		Mole2 = GameObject.Find("Mole2");		
		Mole1Active = false;
		Mole2Active = false;
		FirstMole2Activation = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//Second mole inactive at the beginning, first mole enters
		if(Hidden == false)
		{
			Hidden = true;
			Mole2.SetActive(false);
			Mole1.animation.Play ("Enter");
			AllSoundsSide2.GetComponent<AllSounds>().sound_mole_dig_up(AllSoundsSide2.GetComponent<AllSounds>().QDelay);
		}
		
		//default idle & under position
		if(!Mole1.animation.isPlaying && Mole1Active == true)
		{
			Mole1.animation.Play("Idle");
		}
		else if(!Mole1.animation.isPlaying && Mole1Active == false)
		{
			Mole1.animation.Play("Under");
		}
		
		if(!Mole2.animation.isPlaying && Mole2Active == true)
		{
			Mole2.animation.Play("Idle");
		}
		else if(!Mole2.animation.isPlaying && Mole2Active == false)
		{
			Mole2.animation.Play("Under");
		}
		
		//idle until animation is played
		if((Mole1.animation["Enter"].time > Mole1.animation["Enter"].length) && Mole1Active == false)
		{
			Mole1.animation.Stop();
			Mole1Active = true;
		}
		
		if((Mole2.animation["Enter"].time > Mole2.animation["Enter"].length) && Mole2Active == false)
		{
			Mole2.animation.Stop();
			Mole2Active = true;
		}
		
		if((Mole1.animation["Enter2"].time > Mole1.animation["Enter2"].length) && Mole1Active == false)
		{ 
			Mole1Active = true;
			Mole1.animation.Stop();
		}
		
		if((Mole2.animation["Enter2"].time > Mole2.animation["Enter2"].length) && Mole2Active == false)
		{ 
			Mole2Active = true;
			Mole2.animation.Stop();
		}
		
		//Decide which mole to play first
		if(Mole1.animation["Exit"].time > Mole1.animation["Exit"].length && Mole2Active == false)
		{
			if(FirstMole2Activation == false)
			{
				FirstMole2Activation = true;
				Mole2.SetActive(true);
				Mole1.animation.Stop();
				Mole2.animation.Play("Enter");
				AllSoundsSide2.GetComponent<AllSounds>().sound_mole_dig_up(AllSoundsSide2.GetComponent<AllSounds>().QDelay);
			}
			else if(FirstMole2Activation == true)
			{
				Mole1.animation.Stop();
				Mole2.animation.Play("Enter2");
				AllSoundsSide2.GetComponent<AllSounds>().sound_mole_dig_up(AllSoundsSide2.GetComponent<AllSounds>().QDelay);
			}
		
		}
		
		// Mirror of the handoff above: when Mole2's Exit has finished, Mole1 comes back with
		// Enter2.
		if(Mole2.animation["Exit"].time > Mole2.animation["Exit"].length && Mole1Active == false)
		{
			Mole2.animation.Stop();
			Mole1.animation.Play("Enter2");
			AllSoundsSide2.GetComponent<AllSounds>().sound_mole_dig_up(AllSoundsSide2.GetComponent<AllSounds>().QDelay);
		}
		

	}
	
	public void Mole1Clicked()
	{
		//Execute moledig here
		Mole1.animation.Play ("Exit");
		Mole1Active = false;
		AllSoundsSide2.GetComponent<AllSounds>().sound_mole_dig_down(AllSoundsSide2.GetComponent<AllSounds>().QDelay);
	}
	
	public void Mole2Clicked()
	{
		Mole2.animation.Play("Exit");
		Mole2Active = false;
		AllSoundsSide2.GetComponent<AllSounds>().sound_mole_dig_down(AllSoundsSide2.GetComponent<AllSounds>().QDelay);
	}
}
