// The scene stand-ins: each [Scene("NAME")] method builds the objects a Unity scene of the game holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// AllowMultiple stays false, so a method carries at most one scene name and GetCustomAttribute
/// below finds one.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class SceneAttribute : Attribute
{
	public readonly string Name;
	public SceneAttribute(string name) { Name = name; }
}

public static partial class Scenes
{
	static IEnumerable<MethodInfo> Builders
	{
		// The assembly's types are scanned again on every access, for static methods of any
		// visibility.
		get { return typeof(Scenes).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(m => m.GetCustomAttribute<SceneAttribute>() != null); }
	}
	public static IEnumerable<string> Names { get { return Builders.Select(m => m.GetCustomAttribute<SceneAttribute>().Name).OrderBy(n => n); } }
	public static void RegisterAll()
	{
		// Each lambda captures that pass's own m and invokes the static, parameterless builder.
		foreach (MethodInfo m in Builders) Player.RegisterScene(m.GetCustomAttribute<SceneAttribute>().Name, () => m.Invoke(null, null));
	}
}
