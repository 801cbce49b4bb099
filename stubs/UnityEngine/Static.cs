// Stand-in for Unity 4's static services the scripts call: Time, Screen, Input (the mouse the player loop feeds),
// Application (level loading through the player loop), Debug (to the player's log), GUI and GUILayout (state only:
// a button is "clicked" in the frame the host clicks its label), yield instructions and inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size is fixed at 1024 by 768 unless code assigns it, while Unity reports the real
		/// window size.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		internal static bool buttonDown;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can ever report a press here; Unity reports the right and middle buttons
		/// too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "redhood-persistent");
		public static void LoadLevel(string name) { Player.pendingLevel = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Log("log: " + message); }
		public static void LogError(object message) { Player.Log("error: " + message); }
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		static readonly HashSet<string> shown = new HashSet<string>(), lastShown = new HashSet<string>();
		internal static void BeginFrame() { shown.Clear(); color = Color.white; }
		internal static void EndFrame()
		{
			foreach (string s in shown) if (!lastShown.Contains(s)) Player.Log("gui " + s);
			lastShown.Clear(); lastShown.UnionWith(shown);
			Player.guiClick = null;
		}
		internal static void Show(string what) { shown.Add(what); }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Show("label \"" + text + "\""); }
		public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Show("image " + (image == null ? "none" : image.name)); }
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			GUI.Show("button \"" + text + "\"");
			return Player.guiClick == text;
		}
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
