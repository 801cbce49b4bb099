// The screenshot plugin's demo scene: the texture is saved as a PNG of its pixels, a screenshot as a screen-sized PNG.
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenshotTests
{
	/// The PNG's width, height and RGBA rows bottom first (as Unity's pixels are); the encoder writes filter 0 rows.
	static (int, int, Color32[]) Decode(byte[] png)
	{
		int Int(int at) { return png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3]; }
		int w = Int(16), h = Int(20);
		Assert.Equal(new byte[] { 8, 6 }, png.Skip(24).Take(2));
		MemoryStream idat = new MemoryStream();
		for (int at = 8; at < png.Length; at += Int(at) + 12)
			if (System.Text.Encoding.ASCII.GetString(png, at + 4, 4) == "IDAT") idat.Write(png, at + 8, Int(at));
		idat.Position = 0;
		MemoryStream raw = new MemoryStream();
		new ZLibStream(idat, CompressionMode.Decompress).CopyTo(raw);
		byte[] b = raw.ToArray();
		Color32[] px = new Color32[w * h];
		for (int row = 0; row < h; row++)
		{
			int at = row * (w * 4 + 1);
			Assert.Equal(0, b[at]);
			for (int x = 0; x < w; x++) px[(h - 1 - row) * w + x] = new Color32(b[at + 1 + x * 4], b[at + 2 + x * 4], b[at + 3 + x * 4], b[at + 4 + x * 4]);
		}
		return (w, h, px);
	}

	static string SavedPath(string line) { return Player.Lines.Select(l => l.Split(line)).Where(p => p.Length == 2).Select(p => p[1]).Distinct().Single(); }

	[Fact]
	public void SavingTheTextureWritesAPngOfItsPixels()
	{
		Host.Start("screenshot_demo");
		Texture2D tex = GameObject.Find("Demo").GetComponent<DemoScript>().texture;
		Player.ClickGui("Save " + tex.name);
		Player.Frame();
		Player.Frame();
		var (w, h, px) = Decode(File.ReadAllBytes(SavedPath(tex.name + " finished saving to ")));
		Assert.Equal((tex.width, tex.height), (w, h));
		Assert.Equal(tex.GetPixels32().Select(c => (c.r, c.g, c.b, c.a)), px.Select(c => (c.r, c.g, c.b, c.a)));
		Assert.Contains(Player.Lines, l => l.EndsWith("gui label \"" + tex.name + " was successfully saved\""));
	}

	[Fact]
	public void TakeScreenshotSavesAScreenSizedImage()
	{
		Host.Start("screenshot_demo");
		Player.ClickGui("Take Screenshot");
		Player.Frame();
		Player.Frame();
		var (w, h, _) = Decode(File.ReadAllBytes(SavedPath("screenshot finished saving to ")));
		Assert.Equal((Screen.width, Screen.height), (w, h));
		Assert.Contains(Player.Lines, l => l.EndsWith("gui label \"Screenshot was successfully saved\""));
	}
}
