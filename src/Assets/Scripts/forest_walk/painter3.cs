using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The forest walk's finger painting: a drag paints the way on this sprite's texture; on release,
/// a way that starts at the player is handed to PlayerEvents.MoveAlongPath, else it is wiped.
/// </summary>
public class painter3 : MonoBehaviour
{
	public Color lineColor = Color.white;
	public float startDistance = 1f;		// how near the player (world units) a way must start
	public BrushTool brush = new BrushTool();

	private SpriteRenderer sr;
	private Texture2D tex;
	private PlayerEvents player;
	private List<Vector3> points = new List<Vector3>();
	private bool painting;

	void Start ()
	{
		sr = GetComponent<SpriteRenderer>();
		tex = sr.sprite.texture;
		player = GameObject.Find("player").GetComponent<PlayerEvents>();
		cleanupWalkLine();
	}

	void OnMouseDown ()
	{
		points.Clear();
		// A press made during a walk paints nothing, and its release wipes the line.
		painting = !player.IsWalking();
		if (painting)
		{
			AddPoint();
		}
	}

	void OnMouseDrag ()
	{
		if (painting)
		{
			AddPoint();
		}
	}

	void OnMouseUp ()
	{
		// Walks only a way of two or more points that starts within startDistance of the player.
		if (painting && points.Count > 1 && Vector2.Distance(points[0], player.transform.position) < startDistance)
		{
			player.MoveAlongPath(points.ToArray());
		}
		else
		{
			cleanupWalkLine();
		}
		painting = false;
	}

	void AddPoint ()
	{
		Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		p.z = 0;
		if (points.Count > 0)
		{
			Vector2 from = ToPixel(points[points.Count - 1]);
			Vector2 to = ToPixel(p);
			// A point nearer than brush.spacing texture pixels to the last kept one is dropped.
			if (Vector2.Distance(from, to) < brush.spacing)
			{
				return;
			}
			Drawing.PaintLine(from, to, brush.width, lineColor, brush.hardness, tex);
			tex.Apply();
		}
		points.Add(p);
	}

	Vector2 ToPixel (Vector3 world)
	{
		Bounds b = sr.bounds;
		// Maps world to texture pixels across the sprite's bounds. With min x 0, width 4 and a
		// 256-wide texture, world x 1 gives pixel 64.
		return new Vector2((world.x - b.min.x) / b.size.x * tex.width, (world.y - b.min.y) / b.size.y * tex.height);
	}

	public void cleanupWalkLine ()
	{
		// A fresh Color32 array is all zeros, so the texture becomes fully transparent.
		tex.SetPixels32(new Color32[tex.width * tex.height]);
		tex.Apply();
	}
}
