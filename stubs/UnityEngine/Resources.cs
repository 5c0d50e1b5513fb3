// Stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine;

public static class Resources
{
	static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

	/// <summary>
	/// Only finds assets registered with Keep.
	/// </summary>
	public static Object Load(string path)
	{
		Object asset;
		_assets.TryGetValue(path, out asset);
		return asset;
	}

	public static void Keep(string path, Object asset) { _assets[path] = asset; }
}
