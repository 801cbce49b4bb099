/*
 * Forwards clicks on the pointer to Oven.ButtonPressed. Its TooSoon and TooLate methods open and
 * close the timing window, and switch the glow on or off while baking.
 */
using UnityEngine;

public class Pointer : MonoBehaviour {
	public GameObject Oven;
	public GameObject Manager;

	// Use this for initialization
	void Start () {
		Oven = GameObject.Find("Oven");
	}
	
	void OnMouseDown() {
		Oven.GetComponent<Oven>().ButtonPressed();		
	}
	
	public void TooSoon() {
		Oven.GetComponent<Oven>().TooSoon = false;
		if(Oven.GetComponent<Oven>().IsBaking) {
			Oven.GetComponent<Oven>().ActivateGlow();
		}
	}
	
	public void TooLate() {
		Oven.GetComponent<Oven>().TooLate = true;
		if(Oven.GetComponent<Oven>().IsBaking) {
			Oven.GetComponent<Oven>().DeactivateGlow();
		}
	}
}
