/*
 * Shared test harness: Reset clears the engine, the prefs file, the save data and the store and
 * game-services fakes, and it routes console output into a buffer that Lines searches.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>
	/// This buffer is replaced on each Reset, so Lines sees only output written since then.
	/// </summary>
	public static StringWriter output;

	public static void Reset()
	{
		Engine.Reset();
		Engine.sceneBuilder = Scenes.Build;
		File.Delete("PlayerPrefs.txt");
		SaveData.DeleteAll();
		GoogleIAB.billingSupported = true;
		GoogleIAB.purchases.Clear();
		Prime31.PlayGameServices.refuse = false;
		Console.SetOut(output = new StringWriter());
	}

	public static void Load(string level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
	}

	public static int Lines(string start)
	{
		// Matches by prefix, so a line with trailing text or a '\r' still counts.
		return output.ToString().Split('\n').Count(l => l.StartsWith(start));
	}
}
