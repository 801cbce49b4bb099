/*
 * Holds default width, hardness and spacing settings for a brush.
 */
using UnityEngine;

public class BrushTool {

	public float width = 10F;
	public float hardness = 2F;
	public float spacing = 2F;
}
