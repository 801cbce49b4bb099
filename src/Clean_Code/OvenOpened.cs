/*
 * Mirrors the closed-door handler. Clicking the open door during baking marks the oven closed and
 * sets CanCheck. Before the cake is baked, the click also flips the oven's trigger collider.
 */
using UnityEngine;

public class OvenOpened : MonoBehaviour {
	public GameObject Manager;
	public GameObject Oven;
	public GameObject Open;
	public bool Hidden;
	public bool NoGoBack;

	// Use this for initialization
	void Start () {
		Manager = GameObject.Find("CakeManager");
		Oven = GameObject.Find("Oven");
		Open = GameObject.Find("OvenOpened");
		Hidden = false;
		NoGoBack = false;
	}
	
	void Update() {
		// Stays active through Start, where lookups such as Oven's Find of OvenOpened need it
		// active. It hides itself on its first Update, and Hidden stops this from repeating.
		if(!Hidden) {
			Hidden = true;
			gameObject.SetActive(false);
		}
	}
	
	void OnMouseDown() {
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Baking && Oven.GetComponent<Oven>().OvenOpened && !Oven.GetComponent<Oven>().CakeBaked) {
			Oven.GetComponent<Oven>().OvenOpened = false;
			Oven.GetComponent<Oven>().CanCheck = true;
			Oven.GetComponent<Oven>().ColliderActivated.enabled = !Oven.GetComponent<Oven>().ColliderActivated.enabled;
		}
		
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Baking && Oven.GetComponent<Oven>().OvenOpened && Oven.GetComponent<Oven>().CakeBaked) {
			Oven.GetComponent<Oven>().OvenOpened = false;
			Oven.GetComponent<Oven>().CanCheck = true;
		}
	}
}
