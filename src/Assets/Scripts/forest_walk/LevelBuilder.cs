/*
 * Builds a forest-walk level on a 4 by 6 grid of cells. PathBuilder lists every route from the
 * top-left cell to the bottom-right one, and Awake picks one at random. NarrowEdgeFinder finds
 * sides where two path cells touch without the path stepping between them. GenGrid expands all
 * this into a 16 by 24 subgrid, four subcells per cell each way. Start then places flowers on free
 * path subcells and trees everywhere except on flowers. It also fits a polygon band along the path
 * to the lumberjack, then spends a forest-walk store item or summons the paywall unless the full
 * game is owned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Soomla.Store;

/// <summary>
/// Cell or corner coordinate where x is the row, growing downward, and y the column, growing
/// rightward, as Move and the screen mappings use them.
/// </summary>
[Serializable]
public struct Point
{
	public int x;
	public int y;
	public Point (int _x, int _y)
	{
		x = _x;
		y = _y;
	}

	public bool Equals (Point p)
	{
		return (x == p.x) && (y == p.y);
	}

	public static Point operator+(Point p1, Point p2)
	{
		return new Point(p1.x + p2.x, p1.y + p2.y);
	}

	public static Point operator-(Point p1, Point p2)
	{
		return new Point(p1.x - p2.x, p1.y - p2.y);
	}
}

/// <summary>
/// Finds cell sides shared by two path cells that the path does not step across directly. A side is
/// named by its two corner indices on a corner lattice one larger than the cell grid in each
/// direction.
/// </summary>
[Serializable]
class NarrowEdgeFinder
{
	Point dim;
	int size;
	Dictionary <int, int> edge_dict = new Dictionary <int, int>();
	public NarrowEdgeFinder(Point _dim)
	{
		// Corners outnumber cells by one each way: a 4 by 6 cell grid has a 5 by 7 corner lattice,
		// so size is 35.
		dim = _dim + new Point (1, 1);
		size = dim.x * dim.y;
	}

	NarrowEdgeFinder()
	{
	}

	/// <summary>
	/// Packs a side, a pair of corner indices each below size, into one key; corners 9 and 10 give
	/// 9*35+10 = 325.
	/// </summary>
	int GetHash(Point edge)
	{
		return edge.x * size + edge.y;
	}

	/// <summary>
	/// Row-major corner index: corner (1,2) is 1*7+2 = 9.
	/// </summary>
	int GetIndex(Point p)
	{
		return p.x * dim.y + p.y;
	}
	/// <summary>
	/// Returns the four sides of cell p, each with the lower corner index first, so a side shared
	/// by two neighbouring cells gives the same key from either cell.
	/// </summary>
	List<Point> GetEdges(Point p)
	{
		List<Point> neighbor = new List<Point> ();
		Point up_point = new Point (GetIndex (p), GetIndex(p + new Point (0, 1)));
		Point left_point = new Point (GetIndex (p), GetIndex (p + new Point (1, 0)));
		Point right_point = new Point(GetIndex (p + new Point(1, 0)), GetIndex (p + new Point (1, 1)));
		Point down_point = new Point (GetIndex(p + new Point (0, 1)), GetIndex (p + new Point (1, 1)));
		neighbor.Add(up_point);
		neighbor.Add(left_point);
		neighbor.Add(right_point);
		neighbor.Add(down_point);
		return neighbor;
	}

	/// <summary>
	/// The first loop seeds each side the path steps across with 1, then every path cell adds 1 to
	/// each of its four sides. A crossed side ends at 3 and an outer side of one path cell at 1. A
	/// side between two path cells that are not consecutive ends at 2, and only those are returned.
	/// </summary>
	public List<Point> GetNarrowEdges(Stack<Point> path)
	{
		List<Point> result = new List<Point>();
		List<Point> pList = path.ToList();
		for (int i = 1; i < pList.Count; ++i)
		{
			Point pprev = pList[i - 1];
			Point p = pList[i];
			Point diff = p - pprev;
			// Whichever way the step goes, each branch picks the side that p and pprev share.
			if (diff.y == -1)
			{
				Point up_point = new Point(GetIndex(pprev), GetIndex (pprev + new Point (1, 0)));
				edge_dict[GetHash(up_point)] = 1;
			}
			else if (diff.x == -1)
			{
				Point left_point = new Point (GetIndex (pprev), GetIndex (pprev + new Point (0, 1)));
				edge_dict[GetHash(left_point)] = 1;
			}
			else if (diff.x == 1)
			{
				Point right_point = new Point (GetIndex (p), GetIndex (p + new Point (0, 1)));
				edge_dict[GetHash(right_point)] = 1;
			}
			else if (diff.y == 1)
			{
				Point down_point = new Point (GetIndex (p), GetIndex (p + new Point (1, 0)));
				edge_dict[GetHash(down_point)] = 1;
			}
		}
		foreach (Point p in path)
		{
			List<Point> neighbor = GetEdges(p);
			foreach (Point n in neighbor)
			{
				int e = GetHash(n);
				if (edge_dict.ContainsKey (e))
				{
					edge_dict[e] ++;
				}
				else
				{
					edge_dict[e] = 1;
				}
			}
		}
		foreach (int h in edge_dict.Keys)
		{
			if (edge_dict[h] == 2)
			{
				// Unpacks the key: row is the higher corner index and col the lower, so the Point
				// holds the higher index in x; key 325 gives Point(10, 9).
				int row = h % size;
				int col = (h - row) / size;
				result.Add (new Point(row, col));
			}
		}
		return result;
	}
}

/// <summary>
/// Depth-first search over a 4 by 6 grid for simple paths from (0,0) to (3,5) that step down, up or
/// right, never left. grid holds true for free cells; path and path_directions are parallel stacks
/// of visited cells and the moves into them.
/// </summary>
class PathBuilder
{
	/// <summary>
	/// FindPath only tries directions greater than the one it just backed out of, so this order,
	/// none &lt; down &lt; up &lt; right, is the try order.
	/// </summary>
	enum Direction
	{
		none,
		down,
		up,
		right
	}


	Point dim;
	bool[,] grid;
	Point curPos;
	Point lastRemoved;
	Direction lastRemovedDir;
	Stack<Point> path = new Stack<Point> ();
	Stack<Direction> path_directions = new Stack<Direction>();

	public PathBuilder()
	{
		dim = new Point (4, 6);
		grid = new bool[dim.x, dim.y];
		curPos = new Point(0, 0);
	}

	/// <summary>
	/// Must run before AllPaths: frees every cell, marks the start visited and seeds the path with
	/// it.
	/// </summary>
	public void InitParams()
	{
		for (int i = 0; i < dim.x; ++i)
		{
			for (int j = 0; j < dim.y; ++j)
			{
				grid[i, j] = true;
			}
		}
		grid[0, 0] = false;
		curPos = new Point(0, 0);

		lastRemoved = new Point (-1, -1);
		lastRemovedDir = Direction.none;

		path.Clear();
		path_directions.Clear();
		path.Push(curPos);
	}

	bool isValueInRange(int value, int upperBound)
	{
		return (-1 < value && value < upperBound);
	}

	/// <summary>
	/// Cells outside the grid count as blocked.
	/// </summary>
	bool GetValue(Point pos)
	{
		if (isValueInRange(pos.x, dim.x) && isValueInRange(pos.y, dim.y))
		{
			return grid[pos.x, pos.y];
		}
		return false;
	}

	/// <summary>
	/// Clearing lastRemovedDir lets the newly entered cell try all three directions again.
	/// </summary>
	void Move(Direction d)
	{
		switch (d)
		{
		case Direction.down:
			curPos.x ++;
			break;
		case Direction.up:
			curPos.x --;
			break;
		case Direction.right:
			curPos.y ++;
			break;
		}
		path_directions.Push (d);
		lastRemovedDir = Direction.none;
		path.Push (curPos);
		grid[curPos.x, curPos.y] = false;
	}

	/// <summary>
	/// Resumes from the current stack state and returns the live path stack when curPos reaches the
	/// bottom-right cell, or null once backing out empties the stack. Having backed out of an up
	/// move, only right is tried before backing out further.
	/// </summary>
	Stack<Point> FindPath()
	{
		while (true)
		{
			//move down
			if (Direction.down > lastRemovedDir && GetValue(curPos + new Point (1, 0)))
			{
				Move (Direction.down);
			}
			//move up
			else if (Direction.up > lastRemovedDir && GetValue(curPos + new Point (-1, 0)))
			{
				Move (Direction.up);
			}
			//move right
			else if (Direction.right > lastRemovedDir && GetValue(curPos + new Point (0, 1)))
			{
				Move (Direction.right);
			}
			//beam back down
			else
			{
				// Backing out frees the cell and keeps the move that entered it, so the previous
				// cell tries only later directions.
				lastRemoved = path.Pop();
				if (path.Count <= 0)
				{
					// Popping the start cell means every route has been tried.
					return null;
				}
				lastRemovedDir = path_directions.Pop();
				grid[lastRemoved.x, lastRemoved.y] = true;
				curPos = path.Peek();
			}
			
			if (curPos.Equals(new Point(dim.x - 1, dim.y - 1)))
			{
				return path;
			}
		}
	}
	
	/// <summary>
	/// After each path is found, backs out of the goal cell and resumes the search for the next.
	/// Copying a stack through its enumerator reverses it, so each stored path has the start on top
	/// and enumerates start to goal.
	/// </summary>
	public List<Stack<Point>> AllPaths()
	{
		List<Stack<Point>> all = new List<Stack<Point>>();
		Stack<Point> single_path = FindPath();
		if (single_path != null)
		{
			all.Add(new Stack<Point>(single_path));
		}
		// Ends when FindPath returns null with the stack emptied.
		while (path.Count > 0)
		{
			lastRemoved = path.Pop();
			grid[lastRemoved.x, lastRemoved.y] = true;
			lastRemovedDir = path_directions.Pop();
			curPos = path.Peek();
			single_path = FindPath();
			if (single_path != null)
			{
				all.Add(new Stack<Point>(single_path));
			}
		}
		return all;
	}
}

public class LevelBuilder : MonoBehaviour
{
	public Vector2 respawnPoint;
	public Sprite tree;
	public Sprite flower;

	public Sprite[] flowerSprites;
	public Sprite[] flowerBigSprites;
	List<GameObject> trees = new List<GameObject>();
	List<GameObject> flowers = new List<GameObject>();
	List<int> flowerIDsList = new List<int>();
	Point dim = new Point(4, 6);
	List<Stack<Point>> paths;
	Point resolution;
	[Range(0f, 1f)]
	public float treeScale;
	[Range(0f, 1f)]
	public float flowerScale;
	public float lumberSize;
	[Range(0f, 100f)]
	public float horizontalDensity;
	[Range(0f, 100f)]
	public float verticalDensity;
	[Range(0f, 0.1f)]
	public float noiseStretgh;
	/// <summary>
	/// 4*dim.x rows by 4*dim.y columns: 1 off the path, 0 on it, 2 on a narrow-side strip, 3 under
	/// a flower.
	/// </summary>
	int[,] levelGrid;
	[Range(0f, 10f)]
	public int numFlowers;

	public int CurrentPathIndex;

	Stack<Point> currentPath;

	Lumberjack lumberjack;

	/// <summary>
	/// Strict comparisons, so rectangles that only touch along an edge do not count as
	/// intersecting.
	/// </summary>
	public static bool IntersectRect(Rect a, Rect b)
	{
		bool xTest1 = a.x < b.xMax;
		bool xTest2 = a.xMax > b.x;
		bool yTest1 = a.y < b.yMax;
		bool yTest2 = a.yMax > b.y;
		return xTest1 && xTest2 && yTest1 && yTest2;
	}

	/// <summary>
	/// Each flower retries random subcells of a path cell until one holds 0, then marks it 3 so
	/// GenTrees skips it. Range(1, pathLength - 1) excludes the start and goal cells; sprites cycle
	/// by flower number.
	/// </summary>
	void GenFlowers()
	{
		float camheight = 2 * Camera.main.orthographicSize;
		float camwidth = camheight * Camera.main.aspect;

		int pathLength = currentPath.Count;
		List <Point> pList = currentPath.ToList();
		foreach (int i in Enumerable.Range(0, numFlowers))
		{
			bool rightPlace = false;
			while (!rightPlace)
			{
				int index = UnityEngine.Random.Range(1, pathLength - 1);
				Point p = pList[index];
				int top = p.y * 4;
				int left = p.x * 4;
				int posx = left + UnityEngine.Random.Range(0, 4);
				int posy = top + UnityEngine.Random.Range(0, 4);
				if (levelGrid[posx, posy] == 0)
				{
					levelGrid[posx, posy] = 3;
					GameObject go = new GameObject("flower" + flowers.Count.ToString());
					go.transform.localScale = new Vector3(flowerScale, flowerScale, flowerScale);
					go.tag = "Flower";
					FlowerEvents fe = go.AddComponent<FlowerEvents>();
					SpriteRenderer rend = go.AddComponent<SpriteRenderer>();
					int spriteIndex = i % flowerSprites.Length;
					rend.sprite = flowerSprites[spriteIndex];
					fe.setSpriteIndex(spriteIndex);
					PolygonCollider2D p2d = go.AddComponent<PolygonCollider2D>();
					Rigidbody2D rb2d = go.AddComponent<Rigidbody2D>();
					rb2d.gravityScale = 0;
					p2d.isTrigger = true;
					// posy / 24 is the fraction across and posx / 16 the fraction down, centred on
					// the origin with y negated; lower rows get smaller z.
					float y = posy / (dim.y * 4f);
					float x = posx / (dim.x * 4f);
					float a = (y - 0.5f) * camwidth;
					float b = -(x - 0.5f) * camheight;
					go.transform.position = new Vector3(a, b, -x / 100f);
					go.transform.parent = transform;
					flowers.Add(go);
					rightPlace = true;
				}
			}
		}
	}

	/// <summary>
	/// Samples a lattice over the unit square with steps 1/horizontalDensity and 1/verticalDensity,
	/// each point pushed up to noiseStretgh in a random direction, and plants a tree unless a
	/// flower holds that subcell.
	/// </summary>
	void GenTrees()
	{
		GameObject home = GameObject.Find("home");
		float hstep = 1f / horizontalDensity;
		float vstep = 1f / verticalDensity;
		float camheight = 2 * Camera.main.orthographicSize;
		float camwidth = camheight * Camera.main.aspect;
		for (float i = 0; i < 1f; i += vstep)
		{
			for (float j = 0; j < 1f; j += hstep)
			{
				float s = UnityEngine.Random.Range(0f, noiseStretgh);
				float shape = UnityEngine.Random.Range(0f, Mathf.PI * 2);
				float xshift = s * Mathf.Cos(shape);
				float yshift = s * Mathf.Sin(shape);
				float x = j + xshift;
				float y = i + yshift;
				// Jitter can push a point outside 0..1, so indices are clamped to columns 0..23
				// and rows 0..15.
				int col = Mathf.Max(0, (int)(x * dim.y * 4));
				int row = Mathf.Max(0, (int)(y * dim.x * 4));
				if (col > 4 * dim.y - 1)
				{
					col = 4 * dim.y - 1;
				}
				if (row > 4 * dim.x - 1)
				{
					row = 4 * dim.x - 1;
				}
	
				switch (levelGrid[row, col])
				{
					case 0:
					case 1:
					case 2:
						UnityEngine.Object go_prefab = Resources.Load("Game03_Tree");
						GameObject go = Instantiate(go_prefab) as GameObject;
						go.name = "tree" + trees.Count.ToString();
						go.transform.localScale = new Vector3(treeScale, treeScale, treeScale);
						float shiftx = (x - 0.5f) * camwidth;
						float shifty = -(y - 0.5f) * camheight;
						// z is world y / 100, so depth follows screen height.
						go.transform.position =  new Vector3(shiftx, shifty, shifty / 100f);
						go.transform.parent = transform;
						trees.Add(go);
						break;
					case 3:
						break;
				}
			}
		}
	}
	public List<int> getFlowerIDsList()
	{
		return flowerIDsList;
	}

	/// <summary>
	/// Collects a flower without destroying it; the same sprite index can be recorded more than
	/// once.
	/// </summary>
	public void HideFlower(GameObject go)
	{
		go.renderer.enabled = false;
		go.collider2D.enabled = false;
		int index = go.GetComponent<FlowerEvents>().getSpriteIndex();
		flowerIDsList.Add(index);
	}

	/// <summary>
	/// Restores every flower and forgets the collected indices.
	/// </summary>
	public void UnhideFlowers()
	{
		foreach (GameObject go in flowers)
		{
			go.renderer.enabled = true;
			go.collider2D.enabled = true;
		}

		flowerIDsList.Clear();
	}

	public void RemoveTree(GameObject go)
	{
		trees.Remove(go);
		Destroy(go);
	}

	/// <summary>
	/// Uses the same mapping as GenFlowers, calling itself again until a draw lands on a subcell
	/// holding 0.
	/// </summary>
	public void RespawnFlower(GameObject go)
	{
		float camheight = 2 * Camera.main.orthographicSize;
		float camwidth = camheight * Camera.main.aspect;
		int pathLength = currentPath.Count;
		List <Point> pList = currentPath.ToList();
		int index = UnityEngine.Random.Range(1, pathLength - 1);
		Point p = pList[index];
		int top = p.y * 4;
		int left = p.x * 4;
		int posx = left + UnityEngine.Random.Range(0, 4);
		int posy = top + UnityEngine.Random.Range(0, 4);
		if (levelGrid[posx, posy] == 0)
		{
			levelGrid[posx, posy] = 3;
			float y = posy / (dim.y * 4f);
			float x = posx / (dim.x * 4f);
			float a = (y - 0.5f) * camwidth;
			float b = -(x - 0.5f) * camheight;
			go.transform.position = new Vector3(a, b, -x / 100f);
			go.transform.parent = transform;
		}
		else
		{
			RespawnFlower(go);
		}
	}

	public static void PrintArray(int [,] arr)
	{
		int row = arr.GetLength(0);
		int col = arr.GetLength(1);
		string arrStr = string.Empty;
		for (int i = 0; i < row; ++i)
		{
			string rowStr = string.Empty;
			for (int j = 0; j < col; ++j)
			{
				rowStr += string.Format ("{0} ", arr[i, j].ToString());
			}
			arrStr += rowStr + Environment.NewLine;
		}
		Debug.Log (arrStr);
	}

	/// <summary>
	/// All subcells start at 1, each path cell's 4 by 4 block becomes 0, then each narrow side is
	/// painted 2 as a strip two subcells wide.
	/// </summary>
	int[,] GenGrid (Stack<Point>path, List<Point> narrowEdges)
	{
		int [,] grid = new int[dim.x * 4, dim.y * 4];
		for (int i = 0; i < dim.x * 4; ++i)
		{
			for (int j = 0; j < dim.y * 4; ++j)
			{
				grid[i, j] = 1;
			}
		}
		foreach (Point p in path)
		{
			for (int i = 0; i < 4; ++i)
			{
				for (int j = 0; j < 4; ++j)
				{
					grid[p.x * 4 + i, p.y * 4 + j] = 0;
				}
			}
		}

		foreach (Point p in narrowEdges)
		{
			// On the 7-wide corner lattice, col and col_end are the higher corner's column and
			// row, row and row_end the lower's. Point(17, 10) gives 3, 2, 3, 1, so rows 4 to 7 of
			// columns 11 and 12 become 2, straddling cells (1,2) and (1,3). A side along a row has
			// both corners in one row, so its range is empty.
			int col = p.x % (dim.y + 1);
			int col_end = (p.x - col) / (dim.y + 1);
			int row = p.y % (dim.y + 1);
			int row_end = (p.y - row) / (dim.y + 1);
			for (int i = row_end * 4; i < col_end * 4; ++i)
			{
				for (int j = col * 4 - 1; j < col * 4 + 1; ++j)
				{
					grid[i, j] = 2;
				}
			}
		}
		return grid;
	}

	/// <summary>
	/// Builds a closed band around the path: out along the cell centres shifted by -lumberSize on
	/// both axes, then back in reverse shifted by +lumberSize.
	/// </summary>
	void RunLumberjack()
	{
		float camheight = 2 * Camera.main.orthographicSize;
		float camwidth = camheight * Camera.main.aspect;

		List<Point> pList = currentPath.ToList();
		List<Vector2> vertices = new List<Vector2>();
		float hstep = camwidth / dim.y;
		float vstep = camheight / dim.x;
		for (int i = 0; i < pList.Count; ++i)
		{
			Point p = pList[i];
			float posx = (p.y + 0.5f) * hstep - camwidth / 2 - lumberSize;
			float posy = (p.x + 0.5f) * vstep - camheight / 2;
			posy = -posy - lumberSize;
			vertices.Add(new Vector2(posx, posy));
		}
		for (int i = pList.Count; i > 0; --i)
		{
			Point p = pList[i - 1];
			float posx = (p.y + 0.5f) * hstep - camwidth / 2 + lumberSize;
			float posy = (p.x + 0.5f) * vstep - camheight / 2;
			posy = -posy + lumberSize;
			vertices.Add(new Vector3(posx, posy));
		}

		//set new collider
		PolygonCollider2D coll = lumberjack.GetComponent<PolygonCollider2D>();
		coll.SetPath(0, vertices.ToArray());

		//move player!
		GameObject player = GameObject.Find("player");
		Vector3 pos = player.transform.position;
		// Screen (0,0) is the bottom-left corner; negating its y gives the top edge for a camera
		// centred on the origin, placing the player 1.5 units in from the top-left.
		Vector3 screen = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0));
		pos.x = screen.x + 1.5f;
		pos.y = -screen.y- 1.5f;
		player.transform.position = pos;
	}
	// Use this for initialization
	void Awake ()
	{
		PathBuilder pb = new PathBuilder ();
		pb.InitParams();
		paths = pb.AllPaths();
		if (paths == null)
		{
			return;
		}
		CurrentPathIndex = UnityEngine.Random.Range(0, paths.Count);
		currentPath = paths[CurrentPathIndex];
		// Must match the dim of PathBuilder and GenGrid.
		NarrowEdgeFinder nef = new NarrowEdgeFinder (new Point(4, 6));
		List <Point> narrows = nef.GetNarrowEdges(currentPath);

		levelGrid = GenGrid(currentPath, narrows);
	}

	void Start ()
	{
		lumberjack = GameObject.Find("lumberjack").GetComponent<Lumberjack> ();
		// Flowers go first so GenTrees can skip their subcells.
		GenFlowers();
		GenTrees();
		RunLumberjack();
		// Without the full game, each play spends one forest-walk item, or shows the paywall when
		// none is left.
		if (!Soomla.Store.LocalStoreInfo.full_game)
		{
			if (LocalStoreInfo.GoodsBalances[GameStoreAssets.FORESTWALK_GOOD.ItemId] > 0)
			{
				StoreInventory.TakeItem(GameStoreAssets.FORESTWALK_GOOD.ItemId, 1);
			}
			else
			{
				GameObject pw = GameObject.Find ("PayWall");
				pw.GetComponent<PayWall>().Summon();
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
			
	}

	void OnGUI ()
	{
	}
}
