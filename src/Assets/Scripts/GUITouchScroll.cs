using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sticker scene's placed stickers, front-most last: GameGizmo2 restacks them along z from -0.1
/// by zDepthStep (negative: each one nearer the camera) when one is selected.
/// </summary>
public class GUITouchScroll : MonoBehaviour {
	/// <summary>
	/// Order is depth order: GameGizmo2 moves the selected sticker to the end, which is front-most.
	/// </summary>
	public List<SceneUIHandling> spawnedItems = new List<SceneUIHandling>();
	public float zDepthStep = -0.01f;
}
