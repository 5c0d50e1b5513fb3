// Stand-in for the Unity engine.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class PlayerPrefs
{
	/// <summary>
	/// Values live in a text file in the working directory, not in Unity's platform store.
	/// </summary>
	const string FileName = "PlayerPrefs.txt";
	static Dictionary<string, int> _keys;

	static Dictionary<string, int> keys
	{
		get
		{
			if(_keys == null)
				_keys = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return _keys;
		}
	}

	public static int GetInt(string key, int defaultValue)
	{
		int value;
		return keys.TryGetValue(key, out value) ? value : defaultValue;
	}

	public static void SetInt(string key, int value) { keys[key] = value; }

	public static void DeleteAll() { keys.Clear(); }

	public static void Save() { File.WriteAllLines(FileName, keys.Select(k => k.Key + "=" + k.Value)); }
}
