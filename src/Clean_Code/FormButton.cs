/*
 * A clickable sprite that shows its pressed image while held and, on release, sets the cake
 * manager's form to its chosen shape and plays a sound.
 */
using UnityEngine;

public class FormButton : MonoBehaviour {
	public Sprite Normal;
	public Sprite Pressed;
	public FormShape ChosenForm;
	public GameObject Manager;
	
	private void Awake() {
		Manager = GameObject.Find("CakeManager");
	}

	private void OnMouseDown() {
		GetComponent<SpriteRenderer>().sprite = Pressed;
	}
	
	private void OnMouseUp() {
		GetComponent<SpriteRenderer>().sprite = Normal;
		Manager.GetComponent<CakeManager>().Form = ChosenForm;
		Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_fast, 0);
	}
}
