// Stand-in for Unity 4's assets: Texture2D (a real pixel array; EncodeToPNG writes a real PNG), Sprite, Mesh,
// CombineInstance, Material, TextAsset, and Resources.Load (what the host registered, text files under
// src/Assets/Resources/, else a blank placeholder of the asked type named after the path).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { RGBA32 = 4 }

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			this.width = width; this.height = height; this.format = format;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
			return block;
		}
		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) { SetPixels(x, y, blockWidth, blockHeight, colors, 0); }
		/// <summary>
		/// The mip level argument is ignored and the block always goes to the one pixel array,
		/// while Unity writes it to the level asked for.
		/// </summary>
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		public Color32[] GetPixels32() { return pixels.Select(c => (Color32)c).ToArray(); }
		public void SetPixels32(Color32[] colors) { SetPixels(colors.Select(c => (Color)c).ToArray()); }
		/// <summary>
		/// Apply and its overload do nothing here, unlike Unity, which uploads the changed pixels
		/// to the graphics card; the pixel array itself already holds every change.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }

		/// A real PNG (8-bit RGBA, rows top first as PNG wants; Unity's row 0 is the bottom).
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4);
				}
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)width); BigEndian(header, 4, (uint)height);
			header[8] = 8; header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4], crc = new byte[4];
			BigEndian(len, 0, (uint)data.Length);
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			BigEndian(crc, 0, Crc(body));
			s.Write(len, 0, 4); s.Write(body, 0, body.Length); s.Write(crc, 0, 4);
		}
		static uint Crc(byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c ^ 0xFFFFFFFF;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Vector2 pivot { get; private set; }
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
				Vector3 center = new Vector3((rect.width * 0.5f - pivot.x) / pixelsPerUnit, (rect.height * 0.5f - pivot.y) / pixelsPerUnit, 0f);
				return new Bounds(center, size);
			}
		}
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture.name, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
		}
		/// A blank sprite one unit wide and high, named as the art it stands for.
		public static Sprite Blank(string name)
		{
			Sprite s = Create(new Texture2D(100, 100) { name = name }, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100f);
			s.name = name;
			return s;
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];
		public Bounds bounds;
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
		/// <summary>
		/// Every normal is set to Vector3.back, whatever the triangles, while Unity computes each
		/// normal from the faces around its vertex.
		/// </summary>
		public void RecalculateNormals() { normals = vertices.Select(v => Vector3.back).ToArray(); }
		public void RecalculateBounds()
		{
			bounds = new Bounds(vertices.Length > 0 ? vertices[0] : Vector3.zero, Vector3.zero);
			foreach (Vector3 v in vertices) bounds.Encapsulate(v);
		}
		public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true); }
		/// <summary>
		/// mergeSubMeshes is ignored, normals are copied without each instance's transform and
		/// colors are left as they were, while Unity rotates normals by the matrix and also
		/// combines colors.
		/// </summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
		{
			vertices = combine.SelectMany(c => c.mesh.vertices.Select(v => c.transform.MultiplyPoint3x4(v))).ToArray();
			uv = combine.SelectMany(c => c.mesh.uv).ToArray();
			normals = combine.SelectMany(c => c.mesh.normals).ToArray();
			int offset = 0;
			triangles = combine.SelectMany(c => { int o = offset; offset += c.mesh.vertices.Length; return c.mesh.triangles.Select(t => t + o); }).ToArray();
			RecalculateBounds();
		}
		internal Mesh Copy()
		{
			return new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), normals = (Vector3[])normals.Clone(), uv = (Vector2[])uv.Clone(), triangles = (int[])triangles.Clone(), colors = (Color[])colors.Clone(), bounds = bounds };
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public static class Resources
	{
		/// Where the game's text resources are: src/Assets/Resources/ (copied beside the program by the build).
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			Object o;
			if (Player.resources.TryGetValue(path, out o)) return o;
			string full = Path.Combine(Folder, path.Replace('/', Path.DirectorySeparatorChar)), dir = Path.GetDirectoryName(full);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			if (type.IsInstanceOfType(o)) return o;
			string name = path.Split('/').Last();
			// Where nothing is registered or found, a blank object of the asked type is made,
			// named after the last path part; Unity returns null for a missing resource.
			if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(100, 100) { name = name };
			if (type == typeof(Sprite)) return Sprite.Blank(name);
			if (type == typeof(AudioClip)) return new AudioClip(name, 1f);
			if (type == typeof(AnimationClip)) return new AnimationClip(name, 1f, WrapMode.Once);
			return null;
		}
	}
}
