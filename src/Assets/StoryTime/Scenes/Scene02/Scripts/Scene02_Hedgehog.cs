/*
 * Moves a hedgehog between a back-plane spot and a front-plane spot, and makes it run off when
 * clicked. Start reads the position and scale of the two marker objects once and places the
 * hedgehog at the back one. Update swaps planes whenever the Idle or Run clip has run past its
 * length, so each finished clip moves the hedgehog to the other plane. WasClicked is called only
 * while HedgehogActive is true; it jumps the hedgehog to the tagged scared spot and plays Run with
 * the jump sound.
 */
using UnityEngine;

public class Scene02_Hedgehog : MonoBehaviour {
	
	public bool HedgehogActive;
	public bool FirstPlane;
	
	public GameObject Hedgehog;
	public GameObject AllSoundsSide2;
	
	public Vector3 HGBackPlanePos;
	public Vector3 HGBackPlaneSc;
	public Vector3 HGFirstPlanePos;
	public Vector3 HGFirstPlaneSc;
	public Vector3 HGScaredPos;
	
	
	// Use this for initialization
	void Start () {
		
		AllSoundsSide2 = GameObject.Find("SoundScript");

		//hedgehog
		Hedgehog = GameObject.Find("Hedgehog");
		HedgehogActive = true;
		FirstPlane = false;
		
		//positions & scale front & back planes	
		HGBackPlanePos = GameObject.Find("HGBackPlane").transform.position;
		HGBackPlaneSc = GameObject.Find("HGBackPlane").transform.localScale;
		HGFirstPlanePos = GameObject.Find("HGFirstPlane").transform.position;
		HGFirstPlaneSc = GameObject.Find("HGFirstPlane").transform.localScale;
		
		Hedgehog.transform.position = HGBackPlanePos;
		Hedgehog.transform.localScale = HGBackPlaneSc;
		Hedgehog.animation.Play ("Idle");
		
	}
	
	// Update is called once per frame
	void Update () {

	
		// Read every frame so that a click always uses the tagged object's current position.
		HGScaredPos = GameObject.FindGameObjectWithTag ("HedgeScared").transform.position;
		
		if ((Hedgehog.animation ["Idle"].time > Hedgehog.animation ["Idle"].length) && FirstPlane == false || (Hedgehog.animation ["Run"].time > Hedgehog.animation ["Run"].length) && FirstPlane == false) {
			// Stop rewinds both clips, so the check below sees time 0 and cannot swap back in the
			// same frame.
			Hedgehog.animation.Stop();
			FirstPlane = true;	
			Hedgehog.transform.position = HGFirstPlanePos;
			Hedgehog.transform.localScale = HGFirstPlaneSc;
			Hedgehog.animation.Play ("Idle");	
		} 
		
		if ((Hedgehog.animation ["Idle"].time > Hedgehog.animation ["Idle"].length) && FirstPlane == true || (Hedgehog.animation ["Run"].time > Hedgehog.animation ["Run"].length) && FirstPlane == true) {
			Hedgehog.animation.Stop();
			FirstPlane = false;
			Hedgehog.transform.position = HGBackPlanePos;
			Hedgehog.transform.localScale = HGBackPlaneSc;
			Hedgehog.animation.Play ("Idle");
		}

		// HedgehogActive is false while Run plays, which blocks further clicks until Run ends.
		if (Hedgehog.animation.IsPlaying ("Run")) {
			HedgehogActive = false;	
		} else if (!Hedgehog.animation.IsPlaying ("Run")) {
			HedgehogActive = true;
		}

	}
	
	public void WasClicked()
	{		
		Hedgehog.animation.Stop ();
		Hedgehog.transform.position = HGScaredPos;
		Hedgehog.animation.Play ("Run");
		AllSoundsSide2.GetComponent<AllSounds>().sound_hedge_jump(AllSoundsSide2.GetComponent<AllSounds>().QDelay);
	}

}
