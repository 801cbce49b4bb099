// Stand-in for the ScreenshotManager photo-album plugin: saves PNGs to a folder under
// Application.persistentDataPath instead of the device's photo album, then raises its events.
// Nothing is rendered here, so a screenshot is a blank image of the screen's size.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
	public static event Action<string> ScreenshotFinishedSaving;
	public static event Action<string> ImageFinishedSaving;

	public static IEnumerator Save(string fileName, string albumName, bool callback)
	{
		yield return new WaitForEndOfFrame();
		byte[] bytes = new Texture2D(Screen.width, Screen.height).EncodeToPNG();
		string path = Write(bytes, albumName, fileName);
		if (callback && ScreenshotFinishedSaving != null) ScreenshotFinishedSaving(path);
	}

	public static IEnumerator SaveExisting(byte[] bytes, string fileName, bool callback)
	{
		string path = Write(bytes, "Images", fileName);
		if (callback && ImageFinishedSaving != null) ImageFinishedSaving(path);
		yield break;
	}

	static string Write(byte[] bytes, string album, string fileName)
	{
		string dir = Path.Combine(Application.persistentDataPath, album);
		Directory.CreateDirectory(dir);
		string path = Path.Combine(dir, fileName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
		File.WriteAllBytes(path, bytes);
		return path;
	}
}
