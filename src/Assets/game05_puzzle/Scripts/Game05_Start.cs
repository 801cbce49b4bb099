using UnityEngine;

/// <summary>
/// The puzzle's start button ("UI_Start"): dimmed and idle until a picture and a size are chosen
/// (PuzzleManager calls setActive); a tap then starts the puzzle and hides the choice menu.
/// </summary>
public class Game05_Start : MonoBehaviour {
	public GameObject menu;		// the choice buttons, hidden once the puzzle starts

	private bool active = false;

	void Start () {
		GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
	}

	public void setActive () {
		active = true;
		GetComponent<SpriteRenderer>().color = Color.white;
	}

	void OnMouseDown () {
		if (!active)
			return;
		GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>().StartPuzzle();
		if (menu != null)
			menu.SetActive(false);
		gameObject.SetActive(false);
	}
}
