/*
 * Backs the main menu's buttons. Scene loads are announced through OnLoadLevel and delayed half a
 * second, links open in the browser, and reset wipes all saves except the ad-free unlock. Quitting
 * goes straight through when ad-free mode is unlocked; otherwise OnQuitGame is raised, and the app
 * quits only when AdManager raises QuitGame. Achievements open after a Play Games sign-in, with
 * one automatic retry when sign-in fails.
 */
using UnityEngine;
using System.Collections;
using System;

public class MainMenuManager : UnitySingleton<MainMenuManager> {
	
	#region Variables
	
	public static event Action OnLoadLevel, OnQuitGame;
	
	public AudioClip sfxButton, sfxButtonError, sfxBuyCard, sfxCardFocus;
	public AudioClip[] sfxCardSpesific;
	
	bool _signInRequested = false;
	int _requestCount = 0;
	
	#endregion
	
	#region MonoBehaviour
	
	void OnEnable(){
		AdManager.QuitGame += Quit;
		
		Prime31.GPGManager.authenticationFailedEvent += AuthenticateFailed;
		Prime31.GPGManager.authenticationSucceededEvent += AuthenticateSucceed;
	}
	
	void OnDisable(){
		AdManager.QuitGame -= Quit;
		
		Prime31.GPGManager.authenticationFailedEvent -= AuthenticateFailed;
		Prime31.GPGManager.authenticationSucceededEvent -= AuthenticateSucceed;
	}
	
	#endregion
	
	
	#region Logic
	
	public void LoadlLevel(string levelName){
		string _levelName = levelName;
		// Choosing the first world level routes through the Intro scene instead.
		if(levelName == "World1_1")
			_levelName = "Intro";
		StartCoroutine(LoadLevelRoutine(_levelName));
	}
	
	public void ResetGame(){
		// The unlock is kept across the wipe, so a reset does not lose the purchase.
		bool hasTrial = SaveData.GetBool("HasUnlockedADFreeMode", false);
		SaveData.DeleteAll();
		
		SaveData.SetBool("HasUnlockedADFreeMode", hasTrial, false);
		SaveData.Save();
		
		StartCoroutine(LoadLevelRoutine("MainMenu"));
	}
	
	public void CallWebSite() {
		Application.OpenURL("http://www.game-website.example");
	}
	
	public void CallSoundtrackOnYoutube() {
		Application.OpenURL("https://www.youtube.com/playlist?list=EXAMPLE_PLAYLIST_ID");	
	}

	public void CallAchievementPanel() {
	    Prime31.PlayGameServices.showAchievements();
	
		if(!Prime31.PlayGameServices.isSignedIn()){
			Prime31.PlayGameServices.authenticate();
		    // The flag makes a later successful sign-in reopen the achievements, and resetting the
		    // count allows one more retry.
		    _signInRequested = true;
			_requestCount = 0;
		}
	}
	
	public void CallFacebookPage() {
		Application.OpenURL("http://www.facebook.com/examplegamepage");	
	}
	
	public void CallTwitterPage() {
		Application.OpenURL("http://www.twitter.com/examplegamepage");		
	}
	
	public void QuitGame() {
		UnitySingleton<GuiManagerMainMenu>.Instance.menuState = GuiManagerMainMenu.MenuState.Quitting;
		
		if(SaveData.GetBool("HasUnlockedADFreeMode",false)){
			Quit();
			return;
		}
		
		
		if(OnQuitGame != null)
			OnQuitGame.Invoke();
	}
	
	#endregion
	
	IEnumerator LoadLevelRoutine(string levelName) {
		if(OnLoadLevel != null)
			OnLoadLevel.Invoke();
		
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(levelName);
	}
	
	void Quit() {
		Application.Quit();
	}
	
	void AuthenticateFailed(string error){
		// A retry happens only while the count is 0. The count is reset only in
		// CallAchievementPanel, so the first failure of any sign-in also gets one retry.
		if(_requestCount == 0){
			_requestCount ++;
			Prime31.PlayGameServices.authenticate();
		}
	}
	
	void AuthenticateSucceed(string strg){
		if(_signInRequested){
			Prime31.PlayGameServices.showAchievements();
		}
	}
}
