// The screenshot plugin's demo scene (screenshot_demo): DemoScript with a small texture of real pixels to save.
using UnityEngine;

public static partial class Scenes
{
	[Scene("screenshot_demo")]
	static void ScreenshotDemo()
	{
		Make.Camera();
		Texture2D tex = new Texture2D(8, 4) { name = "hood_icon" };
		for (int y = 0; y < tex.height; y++)
			for (int x = 0; x < tex.width; x++)
				tex.SetPixel(x, y, new Color(x / 7f, y / 3f, 0.2f, x == y ? 0.5f : 1f));
		tex.Apply();
		Make.Add<DemoScript>(Make.Obj("Demo"), d => d.texture = tex);
	}
}
