/*
 * Builds a Vectrosity line from mouse positions, one point at a time. Initialize must run before
 * Start, because Start creates the VectorLine from the point array, material and width that
 * Initialize sets, then moves the line to the given depth. AddPoint appends a point and marks the
 * line dirty, and the next Update draws just the newest segment.
 */
using UnityEngine;
using Vectrosity;

public class DecorationStroke : MonoBehaviour {

	private Material lineMaterial;
	private int maxPoints;
	private float lineWidth;
	private int minPixelMove;
	private bool useEndCap;
	private string capID;
	private Vector3[] linePoints;
	private VectorLine line;
	private Vector3 previousPosition = Vector3.zero;
	private int sqrMinPixelMove;	
	private bool canDraw;
	private int oldWidth;
	private float lineDepth;
	private bool valid;
	private int lineIndex = -1;

	public void Initialize(ColorItem colorItem, float depth) 
	{
		lineDepth = depth;
		lineMaterial = colorItem.lineMaterial;
		
		maxPoints = colorItem.maxPoints;

		lineWidth = colorItem.lineWidth;

		minPixelMove = colorItem.minPixelMove;

		useEndCap = colorItem.useEndCap;

		capID = colorItem.capID;

		linePoints = new Vector3[colorItem.maxPoints];

		// The squared threshold lets AddPoint compare squared screen distances without a square
		// root; a minPixelMove of 5 gives 25.
		sqrMinPixelMove = colorItem.minPixelMove * colorItem.minPixelMove;
	}

	void Awake() 
	{
	}

	// Use this for initialization
	void Start () {

		line = new VectorLine("DrawnLine", linePoints, lineMaterial, lineWidth, LineType.Continuous, Joins.Fill);
		
		var lpos = line.vectorObject.transform.position;
		
		lpos.z = lineDepth;
		
		line.vectorObject.transform.position = lpos;

		if(useEndCap) 
		{
			line.endCap = capID;
		}

		oldWidth = Screen.width;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (valid)
			return;

		// Only the segment ending at the newest point is drawn; with lineIndex 3 that is points 2
		// to 3. A single first point draws nothing.
		if (lineIndex > 0) {
			line.minDrawIndex = lineIndex - 1;
			line.maxDrawIndex = lineIndex;
			if(useEndCap) {
				line.drawEnd = lineIndex;
			}
			if(canDraw)
				line.Draw3D ();
				
			// Once the last array slot is filled, canDraw is cleared, which also makes AddPoint
			// ignore further points.
			if(lineIndex >= maxPoints - 1)
				canDraw = false;
		}

		if (oldWidth != Screen.width) {
			oldWidth = Screen.width;
		}
		
		VectorLine.SetCamera();
		valid = true;
    }

	public void AddPoint() {
		Vector3 mousePos;
		Vector2 mousePos2 = Input.mousePosition;

        Vector3 mousePos3 = Camera.main.ScreenToWorldPoint(mousePos2);
		mousePos3.z = 0;

		if (lineIndex < 0) {
			previousPosition = linePoints [++lineIndex] = mousePos3;
			
			canDraw = true;
		} else {
            // Distance is measured in screen pixels between the new and previous points, so the
            // threshold counts pixels, not world units.
            mousePos = Camera.main.WorldToScreenPoint(mousePos3) - Camera.main.WorldToScreenPoint(previousPosition);
			if (mousePos.sqrMagnitude > sqrMinPixelMove && canDraw) {
				previousPosition = linePoints [++lineIndex] = mousePos3;
			}
		}
		valid = false;
	}

	public void Hide(bool hide) 
	{
		line.active = !hide;
	}

	void OnDestroy()
	{
		if (line != null)
		{
			VectorLine.Destroy(ref line);
		}
	}
}
