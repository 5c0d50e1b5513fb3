// Stand-in for the Play Games plug-in: it signs in, unless a test's own call has made it refuse.
using System;
using UnityEngine;

namespace Prime31;

public static class PlayGameServices
{
	public static bool refuse;
	internal static bool _signedIn;

	public static void authenticate() { Engine.later.Add(GPGManager.AnswerSignIn); }

	public static bool isSignedIn() { return _signedIn; }

	public static void showAchievements()
	{
		if(_signedIn)
			Console.WriteLine("showAchievements");
	}
}
