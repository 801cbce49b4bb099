/*
 * Builds decoration strokes: CreateStroke makes a new GameObject, adds a DecorationStroke and
 * initialises it with the colour item and depth.
 */
using UnityEngine;

public class StrokeFactory : MonoBehaviour {
	
	protected static StrokeFactory Instance = null;

	// Use this for initialization
	void Start () {
		Instance = this;
	}

    public static DecorationStroke CreateStroke(ColorItem colorItem, float depth)
    {
        var go = new GameObject();
        var ds = go.AddComponent<DecorationStroke>();
        ds.Initialize(colorItem, depth);
        return ds;
    }
}
