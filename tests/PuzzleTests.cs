// The puzzle (05_scene_game): choices, start, pieces built from the edge meshes, tap to turn, drag to snap, reward.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	/// <summary>
	/// Picks picture 2 and the given size, starts the game, lets 1 s pass for the pieces to fly in
	/// and returns every piece.
	/// </summary>
	static puzzleBrick[] Begin(string size)
	{
		Host.Start("05_scene_game");
		Host.Tap("UI_Picture2");
		Host.Tap(size);
		Host.Tap("UI_Start");
		Player.Run(1f);
		return Object.FindObjectsOfType<puzzleBrick>();
	}

	/// <summary>
	/// A piece's target is kept in its parent's local space; TransformPoint turns it into the world
	/// point a drag must reach.
	/// </summary>
	static Vector3 Target(puzzleBrick p) { return p.transform.parent.TransformPoint(new Vector3(p.targetPositionX, p.targetPositionY, 0f)); }

	static void Press(puzzleBrick p)
	{
		// The press must hit this piece's own collider, not one lying over it.
		Assert.Equal(p.collider2D, Player.HitTest(p.transform.position));
		Player.Press(p.transform.position);
		Player.Frame();
	}

	static void Unturn(puzzleBrick p)
	{
		// A press without moving turns a piece. Up to four presses, 0.3 s apart, are made until
		// the rotation is the identity (w of 1, allowing down to 0.999).
		for (int n = 0; n < 4 && p.transform.localRotation.w < 0.999f; n++) { Press(p); Player.Release(); Player.Run(0.3f); }
	}

	static void Drop(puzzleBrick p, Vector3 to)
	{
		Vector2 at = p.transform.position;
		Press(p);
		for (int k = 1; k <= 10; k++) { Player.Move(at + ((Vector2)to - at) * (k / 10f)); Player.Frame(); }
		Player.Release();
		Player.Frame();
	}

	[Fact]
	public void StartIsIdleUntilBothAPictureAndASizeAreChosen()
	{
		Host.Start("05_scene_game");
		// Start does nothing until both a picture and a size are picked. Once both are, 12 pieces
		// appear at once, the menu goes and the board is scaled 1.5.
		Host.Tap("UI_Start");
		Host.Tap("UI_Picture1");
		Host.Tap("UI_Start");
		Player.Run(0.5f);
		Assert.Empty(Object.FindObjectsOfType<puzzleBrick>());
		Host.Tap("UI_Size12");
		Host.Tap("UI_Start");
		Assert.Equal(12, Object.FindObjectsOfType<puzzleBrick>().Length);
		Assert.Null(GameObject.Find("UI_Menu"));
		Assert.Equal(new Vector3(1.5f, 1.5f, 1f), GameObject.Find("PuzzleBoard").transform.localScale);
	}

	[Fact]
	public void PiecesFlyInTurnedRightAndSnappedAllGiveTheReward()
	{
		puzzleBrick[] pieces = Begin("UI_Size6");
		Assert.Equal(6, pieces.Length);
		// After 1 s every piece has reached its destinationPos, the tutorial hand sits over one of
		// them, and UI_Help toggles the hint plane.
		Assert.All(pieces, p => Assert.Equal(p.destinationPos, p.transform.position));
		Assert.Contains(pieces, p => p.transform.position == GameObject.Find("TutorialHand").transform.parent.position);
		Assert.True(GameObject.Find("HintPlane").activeSelf);
		Host.Tap("UI_Help");
		Assert.Null(GameObject.Find("HintPlane"));
		Host.Tap("UI_Help");
		Assert.NotNull(GameObject.Find("HintPlane"));
		foreach (puzzleBrick p in pieces)
		{
			Unturn(p);
			Drop(p, Target(p));
		}
		// Each snapped piece has its collider switched off. After the sixth, the reward appears
		// with one praise sound, and a press 1 s later reloads the game.
		Assert.All(pieces, p => Assert.False(p.collider2D.enabled));
		Assert.Equal(6, Count("sound puzzle_ok"));
		Assert.NotNull(GameObject.Find("RewardTest(Clone)"));
		Assert.Equal(1, Count("sound minigame_bravo") + Count("sound minigame_great"));
		Player.Run(1f);
		Player.Press(new Vector2(0f, 0f));
		Player.Frame();
		Assert.Equal(1, Count("load level 05_scene_game"));
	}

	[Fact]
	public void APieceSnapsOnlyUnturnedAndWithinTheSnapDistance()
	{
		puzzleBrick p = Begin("UI_Size6")[0];
		if (p.transform.localRotation.w > 0.999f) { Press(p); Player.Release(); Player.Run(0.3f); }
		Vector3 cell = p.transform.parent.lossyScale;
		Drop(p, Target(p));
		Drop(p, Target(p) + new Vector3(cell.x * 0.1f, 0f, 0f));
		Unturn(p);
		Drop(p, Target(p) + new Vector3(0f, cell.y * 0.3f, 0f));
		// Three drops fail: turned at the target, turned 0.1 cell off, and unturned 0.3 cell off.
		// Unturned and 0.15 cell off in each axis, the piece snaps onto the exact target.
		Assert.Equal(3, Count("sound puzzle_bad"));
		Assert.True(p.collider2D.enabled);
		Drop(p, Target(p) + new Vector3(cell.x * 0.15f, cell.y * -0.15f, 0f));
		Assert.Equal(1, Count("sound puzzle_ok"));
		Assert.False(p.collider2D.enabled);
		Assert.Equal(new Vector3(p.targetPositionX, p.targetPositionY, 0f), p.transform.localPosition);
	}

	[Fact]
	public void NeighboursEdgesInterlockTheOuterOnesAreFlatAndThePictureRunsOn()
	{
		puzzleBrick[] pieces = Begin("UI_Size6");
		Dictionary<Vector2, int> outline = new Dictionary<Vector2, int>();
		foreach (puzzleBrick p in pieces)
		{
			Mesh m = p.GetComponent<MeshFilter>().mesh;
			for (int k = 0; k < m.vertices.Length; k++)
			{
				Vector2 at = new Vector2(p.targetPositionX + m.vertices[k].x, p.targetPositionY + m.vertices[k].y);
				// UVs follow a vertex's place on the board as u = (0.5 - x) / 3 and v = (0.5 + y)
				// / 2. For example, (-1, 0.5) maps to (0.5, 0.5).
				Assert.True(Vector2.Distance(new Vector2((0.5f - at.x) / 3f, (0.5f + at.y) / 2f), m.uv[k]) < 1e-4f);
				at = new Vector2(System.MathF.Round(at.x * 1000f) / 1000f, System.MathF.Round(at.y * 1000f) / 1000f);
				// Rounding to 0.001 lets two pieces' copies of a point match. Points on the
				// half-unit lattice are left out as corners.
				bool corner = System.MathF.Round(at.x * 2f) == at.x * 2f && System.MathF.Round(at.y * 2f) == at.y * 2f;
				if (!corner) outline[at] = outline.TryGetValue(at, out int n) ? n + 1 : 1;
			}
		}
		Assert.Equal(7 * 4, outline.Count);
		// Every other outline point must belong to exactly two pieces, so none lies on an outer
		// side.
		Assert.All(outline.Values, n => Assert.Equal(2, n));
	}
}
