/*
 * Clickable cupboard. Once CanOpenCupboard has been set true, a click lets the CakeManager leave
 * Baking for Decorating and plays the opening sound.
 */
using UnityEngine;

public class Cupboard : MonoBehaviour {
	public GameObject CupOpened;
	public GameObject CupClosed;
	public GameObject Manager;

	public bool CanOpenCupboard;
	public bool Hidden;

	// Use this for initialization
	void Start () {
		CupOpened = GameObject.Find("CupboardOpened");
		CupClosed = GameObject.Find("CupboardClosed");
		Manager = GameObject.Find("CakeManager");
		CanOpenCupboard = false;
		CupOpened.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

	void OnMouseDown() {
		// One-shot: the flag is cleared first, so further clicks do nothing until it is set again.
		if(CanOpenCupboard) {
            CanOpenCupboard = false;

			Manager.GetComponent<CakeManager>().ReadyForDecorating = true;

			Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_cupBoard_Open, 0f);
		}
	}
}
