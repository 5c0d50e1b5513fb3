// Stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
	static readonly HashSet<string> _down = new HashSet<string>();
	static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

	public static Touch[] touches = new Touch[0];
	public static int touchCount { get { return touches.Length; } }

	public static Touch GetTouch(int index) { return touches[index]; }

	/// <summary>
	/// Any name works here; Unity throws for a button missing from its input settings.
	/// </summary>
	public static bool GetButtonDown(string buttonName) { return _down.Contains(buttonName); }

	public static float GetAxisRaw(string axisName)
	{
		float value;
		_axes.TryGetValue(axisName, out value);
		return value;
	}

	public static void Press(string buttonName) { _down.Add(buttonName); }

	public static void SetAxis(string axisName, float value) { _axes[axisName] = value; }

	internal static void Reset(bool axesToo)
	{
		_down.Clear();
		if(axesToo)
		{
			_axes.Clear();
			touches = new Touch[0];
		}
	}
}
