/*
 * Checks the undo stack, path enumeration and narrow-edge detection directly, without loading a
 * scene. An ActionStack places, hides and then drops a decoration. PathBuilder's paths are checked
 * cell by cell. The same paths are then fed to NarrowEdgeFinder, whose output is compared with a
 * brute-force recount of the sides where a path runs beside itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the minigames rest on, through the game's own classes.
public class CoreTests
{
	[Fact]
	public void DecorationStackPlacesHidesAndForgetsUndoneDecorations()
	{
		Player.Reset();
		new GameObject("FormsTable");
		ActionStack stack = new ActionStack();
		Sprite star = Sprite.Create(new Texture2D(10, 10), new Rect(0, 0, 10, 10), new Vector2(0.5f, 0.5f));

		// AddSpotAction is given a z scale of 0, but the placed spot ends with a z scale of 1. Its
		// last argument, true, shows up as the spot's inedible flag.
		Assert.True(stack.DoAction(new AddSpotAction(new Vector3(1, 2, 0), 90f, new Vector3(2, 2, 0), star, true)));
		GameObject spot = GameObject.FindGameObjectWithTag("DecorationItem");
		Assert.Equal(new Vector3(1, 2, 0), spot.transform.position);
		Assert.Equal(new Vector3(2, 2, 1), spot.transform.localScale);
		Assert.True(spot.GetComponent<DecorationSpot>().inedible);
		Assert.Same(star, spot.GetComponent<SpriteRenderer>().sprite);

		// Undo only hides the spot: its renderer is off but the object is still found. The second
		// Undo fails because the one action is already undone.
		Assert.True(stack.Undo());
		Assert.False(spot.renderer.enabled);
		Assert.False(stack.Undo());

		// After clearing the redo side and one frame, the spot counts as destroyed. The check uses
		// == because Unity's overloaded equality reports a destroyed object as null while the C#
		// reference stays set.
		stack.ClearRedoStack();
		Player.Frame();
		Assert.True(spot == null);
	}

	static int[][] Neighbours = { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } };

	[Fact]
	public void PathBuilderFindsEveryCornerToCornerPathOfTheGrid()
	{
		PathBuilder builder = new PathBuilder();
		builder.InitParams();
		// Stack.ToList lists each stack from its top, and the top must be the start cell (0,0).
		List<Stack<Point>> paths = builder.AllPaths();

		Assert.True(paths.Count > 10);
		Assert.Equal(paths.Count, paths.Select(p => string.Join(";", p.Select(c => c.x + "," + c.y))).Distinct().Count());
		foreach (Stack<Point> path in paths)
		{
			List<Point> cells = path.ToList();
			Assert.True(cells[0].Equals(new Point(0, 0)));
			Assert.True(cells.Last().Equals(new Point(3, 5)));
			// The key x*10+y is unique because y stays below 6; for example (3,5) gives 35. Equal
			// counts mean no cell is visited twice.
			Assert.Equal(cells.Count, cells.Select(c => c.x * 10 + c.y).Distinct().Count());
			for (int i = 1; i < cells.Count; i++)
				Assert.Equal(1, System.Math.Abs(cells[i].x - cells[i - 1].x) + System.Math.Abs(cells[i].y - cells[i - 1].y));
			Assert.All(cells, c => Assert.True(c.x >= 0 && c.x < 4 && c.y >= 0 && c.y < 6));
		}
	}

	[Fact]
	public void NarrowEdgesAreTheSidesWhereAPathRunsBesideItself()
	{
		PathBuilder builder = new PathBuilder();
		builder.InitParams();
		foreach (Stack<Point> path in builder.AllPaths())
		{
			List<Point> cells = path.ToList();
			HashSet<string> expected = new HashSet<string>();
			// Only pairs at least two steps apart in path order are tested. Consecutive cells
			// share a side the path crosses, not one it runs beside.
			for (int i = 0; i < cells.Count; i++)
				for (int j = i + 2; j < cells.Count; j++)
				{
					Point a = cells[i], b = cells[j];
					if (System.Math.Abs(a.x - b.x) + System.Math.Abs(a.y - b.y) != 1) continue;
					// the shared side's two corners on the 5 x 7 lattice of cell corners
					int r = System.Math.Max(a.x, b.x), c = System.Math.Max(a.y, b.y);
					// For example, a=(0,0) and b=(0,1) share a vertical side: c=1, giving corners
					// 0*7+1 and 1*7+1, written "1-8". Likewise a=(0,0) and b=(1,0) give r=1, c=0,
					// written "7-8".
					expected.Add(a.x == b.x ? (a.x * 7 + c) + "-" + ((a.x + 1) * 7 + c) : (r * 7 + c) + "-" + (r * 7 + c + 1));
				}
			List<Point> narrow = new NarrowEdgeFinder(new Point(4, 6)).GetNarrowEdges(path);
			// Each returned Point holds the lower corner index in y and the higher one in x. Both
			// sides are sorted, so order does not matter.
			Assert.Equal(expected.OrderBy(e => e), narrow.Select(e => e.y + "-" + e.x).OrderBy(e => e));
		}
	}
}
