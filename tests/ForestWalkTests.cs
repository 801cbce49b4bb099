/*
 * Plays the forest walk by drags and frame runs. StartWithFreePlay grants and spends one store
 * item and taps the instructions away. It then hands over to a test that drags a way for the
 * player and checks where the player ends up, which flowers were taken, which sounds played and
 * whether the finish screen appears. Path cells are read from LevelBuilder's private currentPath
 * by reflection and turned into drag points with Centre and At. The last tests call LevelBuilder's
 * private GenTrees and GenGrid directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The forest walk (03_scene_game), played through the scene stand-in.
public class ForestWalkTests
{
	/// <summary>
	/// These are the flags for reaching LevelBuilder's private instance field and methods by
	/// reflection.
	/// </summary>
	const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;
	static string Good { get { return GameStoreAssets.FORESTWALK_GOOD.ItemId; } }

	static LevelBuilder Level { get { return GameObject.Find("03_scene_game").GetComponent<LevelBuilder>(); } }
	/// <summary>
	/// ToList lists the private path stack from its top, which is the start cell (0,0).
	/// </summary>
	static List<Point> PathCells() { return ((Stack<Point>)typeof(LevelBuilder).GetField("currentPath", Own).GetValue(Level)).ToList(); }

	// A grid cell's centre in world units (the camera shows the 4 x 6 grid on 10.24 x 7.68).
	static Vector2 Centre(Point p) { return new Vector2((p.y + 0.5f) * 10.24f / 6f - 5.12f, 3.84f - (p.x + 0.5f) * 1.92f); }
	/// <summary>
	/// Formats a point as Drag's "x,y" text with the invariant culture, so the decimal mark is
	/// always a point and never clashes with the separating comma. For example, Centre of cell
	/// (0,0) is about (-4.267, 2.88).
	/// </summary>
	static string At(Vector2 v) { return v.x.ToString(CultureInfo.InvariantCulture) + "," + v.y.ToString(CultureInfo.InvariantCulture); }
	// Seed 8 lays a path whose cells' centres lead home clear of trees; one free play is given (and taken back).
	static void StartWithFreePlay(Action play)
	{
		WithItem(Good, 1, () =>
		{
			Host.Start("03_scene_game", 8);
			// Starting the level has already spent the one unit granted.
			Assert.Equal(0, StoreInventory.GetItemBalance(Good));
			Player.Run(0.6f);
			Host.Tap("InstructionPanel");
			Player.Run(0.6f);
			play();
		});
	}

	[Fact]
	public void WalkingThePathHomeCollectsTheFlowersAndShowsThemOnTheFinishScreen()
	{
		StartWithFreePlay(() =>
		{
			// With a free play, the pay wall sits at y -12; without one, it stays at y 0.
			Assert.Equal(new Vector3(0f, -12f, -9f), GameObject.Find("PayWall").transform.position);
			// The way passes every path cell's centre in order and ends on the home object, and 9
			// s is allowed to walk it.
			Host.Drag("player", PathCells().Select(c => At(Centre(c))).Concat(new[] { "home" }).ToArray());
			Assert.True(Logged("animator player_anim IsWalking = True"));
			Assert.True(Logged("sound walking (loop)"));
			Player.Run(9f);

			Assert.Equal(5, Count("sound flower_collected"));
			List<int> collected = Level.getFlowerIDsList();
			// IDs are compared sorted, but the finish screen follows collection order. For
			// example, if the first flower taken has ID 2, "flower1 Sprite" shows flower_big_3.
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, collected.OrderBy(i => i));
			Assert.NotNull(GameObject.Find("RewardTest(Clone)"));
			for (int i = 0; i < 5; i++)
				Assert.Equal("flower_big_" + (collected[i] + 1), GameObject.Find("flower" + (i + 1) + " Sprite").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal("number_5", GameObject.Find("flowers Number").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(1, Count("sound minigame3_flowers"));
			Assert.True(Count("sound minigame_bravo") + Count("sound minigame_great") == 1);
			Assert.Equal(0, Count("sound tree_bump"));
			Vector3 home = GameObject.Find("home").transform.position;
			Assert.True(Vector2.Distance(GameObject.Find("player").transform.position, home) < 0.8f);

			// a tap on the finish screen starts a new walk
			Host.Tap("painter");
			Assert.True(Logged("load level 03_scene_game"));
			Assert.Null(GameObject.Find("RewardTest(Clone)"));
		});
	}

	[Fact]
	public void AWayThatEndsShortOfHomeIsWalkedThereAndBackAndItsFlowersGrowAgain()
	{
		StartWithFreePlay(() =>
		{
			GameObject player = GameObject.Find("player");
			Vector3 start = player.transform.position;
			// The walk out and back takes longer than 2 s. At 2 s the player still walks and holds
			// flowers; by 5 s it is within 0.01 of the start, its list is empty and every flower
			// is shown and collidable again.
			Host.Drag("player", PathCells().Take(4).Select(c => At(Centre(c))).ToArray());
			Player.Run(2f);
			Assert.True(player.GetComponent<PlayerEvents>().IsWalking());
			Assert.NotEmpty(Level.getFlowerIDsList());
			Player.Run(3f);

			Assert.False(player.GetComponent<PlayerEvents>().IsWalking());
			Assert.True(Vector2.Distance(player.transform.position, start) < 0.01f);
			Assert.Empty(Level.getFlowerIDsList());
			Assert.All(GameObject.FindGameObjectsWithTag("Flower"), f => Assert.True(f.renderer.enabled && f.collider2D.enabled));
			Assert.Equal(1, Count("sound minigame3_return_to_start"));
			Assert.Null(GameObject.Find("RewardTest(Clone)"));
		});
	}

	[Fact]
	public void AWayIntoATreeSendsThePlayerBackToTheStart()
	{
		StartWithFreePlay(() =>
		{
			GameObject player = GameObject.Find("player");
			Vector3 start = player.transform.position;
			GameObject tree = GameObject.FindGameObjectsWithTag("Tree").OrderBy(t => Vector2.Distance(t.transform.position, start + new Vector3(0f, -2f))).First();
			float toTree = Vector2.Distance(tree.transform.position, start), farthest = 0f;
			// the way runs through the tree and as far again past it: the player turns at the tree, not at the way's end
			Host.Drag("player", At(tree.transform.position), At(2f * tree.transform.position - start));
			// Frames are run one at a time and the farthest distance is kept, so a walk past the
			// tree and back could not hide behind the final position.
			for (int i = 0; i < 90; i++) { Player.Frame(); farthest = Mathf.Max(farthest, Vector2.Distance(player.transform.position, start)); }

			Assert.True(farthest < toTree, "went " + farthest + " of the " + toTree + " to the tree");
			Assert.Equal(1, Count("sound tree_bump"));
			Assert.Equal(1, Count("sound tree_scared"));
			Assert.True(Logged("animator player_anim IsWalking = False"));
			Assert.True(Logged("sound minigame3_return_to_start"));
			Assert.False(player.GetComponent<PlayerEvents>().IsWalking());
			Assert.True(Vector2.Distance(player.transform.position, start) < 0.01f);
			// Unity's == would report a destroyed tree as null, so the bump leaves the tree in
			// place.
			Assert.True(tree != null);
			Assert.Null(GameObject.Find("RewardTest(Clone)"));
		});
	}

	[Fact]
	public void AWayThatDoesNotStartAtThePlayerIsPaintedThenWiped()
	{
		StartWithFreePlay(() =>
		{
			Texture2D line = GameObject.Find("painter").GetComponent<SpriteRenderer>().sprite.texture;
			// The press starts at the origin, not on the player, and moves 2 units right over ten
			// frames. The line gets painted, but no walk starts, and after release every pixel's
			// alpha is 0 again.
			Player.Press(new Vector2(0f, 0f));
			for (int k = 1; k <= 10; k++) { Player.Move(new Vector2(0.2f * k, 0f)); Player.Frame(); }
			Assert.Contains(line.GetPixels32(), c => c.a > 0);
			Player.Release();
			Player.Frame();
			Assert.DoesNotContain(Player.Lines, l => l.Contains("IsWalking"));
			Assert.All(line.GetPixels32(), c => Assert.Equal(0, c.a));
		});
	}

	[Fact]
	public void WithoutAFreePlayThePayWallCatchesTheWay()
	{
		// No item is granted here, so the pay wall stays at (0,0,-9), and a drag toward the second
		// path cell starts no walk.
		Host.Start("03_scene_game", 8);
		Player.Run(1f);
		Assert.Equal(new Vector3(0f, 0f, -9f), GameObject.Find("PayWall").transform.position);
		Host.Drag("player", At(Centre(PathCells()[1])));
		Player.Run(1f);
		Assert.DoesNotContain(Player.Lines, l => l.Contains("IsWalking"));
	}

	[Fact]
	public void TheLevelHasFlowersOnThePathAndTreesOffTheCutCorridor()
	{
		Host.Start("03_scene_game", 3);
		Player.Run(0.5f);
		List<Point> cells = PathCells();
		Assert.True(cells.First().Equals(new Point(0, 0)) && cells.Last().Equals(new Point(3, 5)));
		GameObject[] flowers = GameObject.FindGameObjectsWithTag("Flower");
		Assert.Equal(Level.numFlowers, flowers.Length);
		foreach (GameObject f in flowers)
		{
			Vector3 p = f.transform.position;
			// Inverts Centre: the row comes from (3.84 - y) / 1.92 and the column from (x + 5.12)
			// / (10.24 / 6). The 1e-3 keeps a value landing just below a whole number from
			// truncating one cell short.
			Point cell = new Point((int)((3.84f - p.y) / 1.92f + 1e-3f), (int)((p.x + 5.12f) / (10.24f / 6f) + 1e-3f));
			int index = cells.FindIndex(c => c.Equals(cell));
			Assert.True(index > 0 && index < cells.Count - 1);
		}
		GameObject[] trees = GameObject.FindGameObjectsWithTag("Tree");
		Assert.True(trees.Length > 40);
		// the lumberjack's corridor: no tree stays on a straight stretch of the path
		for (int i = 1; i < cells.Count - 1; i++)
		{
			Point a = cells[i - 1], b = cells[i + 1];
			// Corners, where the two neighbours differ in both coordinates, may keep a tree; only
			// straight stretches are checked.
			if (a.x != b.x && a.y != b.y) continue;
			Assert.DoesNotContain(trees, t => Vector2.Distance(t.transform.position, Centre(cells[i])) < 0.5f);
		}

		// the trees' noise at its top: those of the first row and column may be shifted out past the edge
		Level.noiseStretgh = 0.1f;
		// GenTrees runs a second time through reflection, and the tagged trees must then outnumber
		// the first batch by more than 40.
		typeof(LevelBuilder).GetMethod("GenTrees", Own).Invoke(Level, null);
		Assert.True(GameObject.FindGameObjectsWithTag("Tree").Length > trees.Length + 40);
	}

	[Fact]
	public void GenGridMarksThePathTheWallsWhereThePathRunsBesideItselfAndTheRest()
	{
		Player.Reset();
		LevelBuilder lb = new GameObject("lb").AddComponent<LevelBuilder>();
		// down the first column, up the second, along the top row, down the last column
		int[][] route = { new[] { 0, 0 }, new[] { 1, 0 }, new[] { 2, 0 }, new[] { 3, 0 }, new[] { 3, 1 }, new[] { 2, 1 }, new[] { 1, 1 }, new[] { 0, 1 },
			new[] { 0, 2 }, new[] { 0, 3 }, new[] { 0, 4 }, new[] { 0, 5 }, new[] { 1, 5 }, new[] { 2, 5 }, new[] { 3, 5 } };
		Stack<Point> path = new Stack<Point>(route.Select(c => new Point(c[0], c[1])));
		List<Point> narrow = new NarrowEdgeFinder(new Point(4, 6)).GetNarrowEdges(path);
		int[,] grid = (int[,])typeof(LevelBuilder).GetMethod("GenGrid", Own).Invoke(lb, new object[] { path, narrow });

		// Each path cell becomes 4 x 4 grid entries: 4 rows x 4 = 16 and 6 columns x 4 = 24.
		Assert.Equal(16, grid.GetLength(0));
		Assert.Equal(24, grid.GetLength(1));
		for (int i = 0; i < 16; i++)
			for (int j = 0; j < 24; j++)
			{
				// the first two columns meet side by side in rows 0-2: a wall of 2 on the cells' shared side
				int expected = i < 12 && (j == 3 || j == 4) ? 2 : route.Any(c => c[0] == i / 4 && c[1] == j / 4) ? 0 : 1;
				Assert.True(expected == grid[i, j], "cell " + i + "," + j + " is " + grid[i, j]);
			}
	}
}
