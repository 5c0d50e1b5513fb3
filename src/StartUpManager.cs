/*
 * Opens the Intro scene on first launch, and the MainMenu scene once the intro has been seen.
 */
using UnityEngine;

public class StartUpManager : MonoBehaviour {

	void Start () {
		string _levelName = "MainMenu";
		if(!SaveData.GetBool("SeenIntro", false))
			_levelName = "Intro";
		
		Application.LoadLevel(_levelName);
	}
}
