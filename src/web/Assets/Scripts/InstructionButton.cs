using UnityEngine;

// The small button that brings the instruction panel back. It keeps its place and size on screen
// while the camera moves or zooms, grows in when summoned and shrinks away when dismissed.
public class InstructionButton : MonoBehaviour
{
	public float animLength = 0.3f;

	Vector3 cameraOffset;
	Vector3 scale;
	float cameraSize;
	float shown = 1f;			// 0 hidden .. 1 shown
	bool summoned = true;

	void Start ()
	{
		cameraOffset = transform.position - Camera.main.transform.position;
		cameraSize = Camera.main.orthographicSize;
		scale = transform.localScale;
	}

	void Update ()
	{
		float zoom = Camera.main.orthographicSize / cameraSize;
		Vector3 position = Camera.main.transform.position + cameraOffset * zoom;
		position.z = transform.position.z;
		transform.position = position;

		shown = Mathf.Clamp01 (shown + (summoned ? 1f : -1f) * Time.deltaTime / animLength);
		transform.localScale = scale * (zoom * shown);
	}

	public void Summon ()
	{
		summoned = true;
		collider2D.enabled = true;
	}

	public void Dismiss ()
	{
		summoned = false;
		collider2D.enabled = false;
	}

	void OnMouseUp ()
	{
		GameObject.Find ("InstructionPanel").GetComponent<InstructionPanel> ().Summon ();
	}
}
