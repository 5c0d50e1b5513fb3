// Stand-in for the Unity engine.
using System;

namespace UnityEngine;

public static class Application
{
	public static string loadedLevelName { get; internal set; }

	public static void LoadLevel(string name) { Engine.pendingLevel = name; }

	/// <summary>
	/// Only prints the URL; Unity opens it.
	/// </summary>
	public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

	public static void Quit()
	{
		Console.WriteLine("Quit");
		Engine.hasQuit = true;
	}
}
