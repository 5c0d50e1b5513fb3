/*
 * Wraps PlayerPrefs, storing bools as the ints 1 and 0 and optionally writing to storage right
 * after each set.
 */
using UnityEngine;

public static class SaveData
{
	public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }

	/// <summary>
	/// Only a stored 1 reads as true; a stored 2 reads as false.
	/// </summary>
	public static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }

	public static void SetInt(string key, int value, bool saveNow)
	{
		PlayerPrefs.SetInt(key, value);
		if(saveNow)
			Save();
	}

	public static void SetBool(string key, bool value, bool saveNow) { SetInt(key, value ? 1 : 0, saveNow); }

	public static void Save() { PlayerPrefs.Save(); }

	public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
}
