// Stand-in for Vectrosity's VectorLine (line renderer): keeps the draw range the game sets, the end caps,
// and a GameObject for the line; draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum EndCap { None, Front, Back, Both, Mirror }
	public enum LineType { Continuous, Discrete }
	public enum Joins { Fill, Weld, None }

	public class VectorLine
	{
		static readonly Dictionary<string, EndCap> endCaps = new Dictionary<string, EndCap>();

		public float lineWidth;
		public GameObject vectorObject;
		public int minDrawIndex;
		public int maxDrawIndex;
		public int drawEnd;
		string cap;

		public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType, Joins joins)
		{
			lineWidth = width;
			maxDrawIndex = points.Length - 1;
			vectorObject = new GameObject(name);
		}

		public string endCap
		{
			get { return cap; }
			set
			{
				if (!string.IsNullOrEmpty(value) && !endCaps.ContainsKey(value))
					Debug.LogError("VectorLine: end cap \"" + value + "\" is not set up");
				else cap = value;
			}
		}

		public bool active
		{
			get { return vectorObject.active; }
			set { vectorObject.SetActive(value); }
		}

		public void Draw3D()
		{
		}

		public static void SetEndCap(string name, EndCap capType, Material material, Texture2D texture)
		{
			endCaps[name] = capType;
		}

		public static void RemoveEndCap(string name)
		{
			endCaps.Remove(name);
		}

		// Lines are drawn by no camera here.
		public static void SetCamera()
		{
		}

		public static void Destroy(ref VectorLine line)
		{
			if (line == null) return;
			Object.Destroy(line.vectorObject);
			line = null;
		}
	}
}
