using UnityEngine;

/// <summary>
/// Keeps the camera and UI button places of the decoration stage while the cake is eaten:
/// EndDecoration stores them, RestartDecoration puts them back.
/// </summary>
public class UIButtonPositions : MonoBehaviour {
	/// <summary>
	/// Plain storage; the values mean something only after EndDecoration has written them.
	/// </summary>
	public Vector3 cameraPos;
	public float cameraOrthographicSize;

	public Vector3 homePos;
	public Vector3 restartPos;
	public Vector3 scenePos;
	public Vector3 restartDecoPos;

	public Vector3 homeScale;
	public Vector3 restartScale;
	public Vector3 sceneScale;
	public Vector3 endDecoScale;
	public Vector3 undoScale;
	public Vector3 restartDecoScale;
}
