using System;
using UnityEngine;

// Stand-in for the Unity player: loads StartUp, then plays each input line "Name [argument]" for three seconds.
public static class Program
{
	public static void Main()
	{
		Engine.sceneBuilder = Scenes.Build;
		Application.LoadLevel("StartUp");
		Engine.Run(3);

		string line;
		while(!Engine.hasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', 2);
			int number;
			object argument = words.Length < 2 ? null : int.TryParse(words[1], out number) ? number : words[1];
			Input.Press(words[0]);
			foreach(GameObject g in Engine.scene.ToArray())
				g.SendMessage(words[0], argument, SendMessageOptions.DontRequireReceiver);
			Engine.Run(3);
		}
	}
}
