using UnityEngine;

// The ad shown before quitting is an ad network's, which the code doesn't name, so none is shown here.
public class AdManager : MonoBehaviour {

	public static event System.Action QuitGame;

	void OnEnable(){ MainMenuManager.OnQuitGame += ShowQuitAd; }
	void OnDisable(){ MainMenuManager.OnQuitGame -= ShowQuitAd; }

	void ShowQuitAd(){
		if(QuitGame != null) QuitGame();
	}
}
