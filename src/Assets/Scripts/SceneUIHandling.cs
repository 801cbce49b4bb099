using UnityEngine;

/// <summary>
/// A sticker placed in the scene: a tappable one registers in GUITouchScroll.spawnedItems (whose
/// order sets the depth) and a tap selects it through the "Gizmo" GameGizmo2, bringing it to the front.
/// </summary>
public class SceneUIHandling : MonoBehaviour {
	public bool selected;

	void Start () {
		GameObject go = GameObject.Find("GUITouchScroll");
		// Only stickers with a 2D collider join the depth list.
		if (go != null && collider2D != null)
			go.GetComponent<GUITouchScroll>().spawnedItems.Add(this);
	}

	void OnMouseDown () {
		// Needs an object named Gizmo that carries a GameGizmo2.
		GameObject.Find("Gizmo").GetComponent<GameGizmo2>().SelectedObject = gameObject;
	}
}
