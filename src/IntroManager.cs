/*
 * Runs the intro scene's skip and loading flow. On wake it creates the skip button, a black fade
 * layer and the loading panel under the GUI root. Pressing Y, or calling Skip, fades the layer in
 * and starts loading. LoadFirstLevel acts only once: it marks the intro as seen, plays the loading
 * panel transition and loads the first world level after a quarter second.
 */
using UnityEngine;
using System.Collections;

public class IntroManager : UnitySingleton<IntroManager> {

    #region Variables

	public GameObject loadingPanel, loadingText, skipButton, fadeToBlackSkipObject;
	
	Transform _guiRoot;
	UIPanel _loadingPanel;
	bool _firstLevelIsLoading;
	SpriteRenderer _fadeToBlackSkip;
	
	#endregion
	
	
	
    #region MonoBehaviour
	
	void Awake() {
		ParentToSelectedObject.ParentToObjectWithTag(transform , "Managers");
		
		_guiRoot = GameObject.FindGameObjectWithTag("GuiRoot").transform;
		
		//----INSTANTIATE SKIP BUTTON AND SET PARENT TO GuiRool
		GameObject _skipButton = Instantiate(skipButton, ScreenPlacement.topLeft, Quaternion.identity) as GameObject;
		
		//----INSTANTIATE FADE TO BLACK SKIP LAYER
		GameObject _fadeToBlackSkipObj =  Instantiate(fadeToBlackSkipObject, ScreenPlacement.center, Quaternion.identity) as GameObject;
		_fadeToBlackSkip = _fadeToBlackSkipObj.GetComponent<SpriteRenderer>();
		
		//----INSTANTIATE LOADING GUI AND SET PARENT TO GuiRool
		GameObject _loadingPanelObject = Instantiate(loadingPanel, ScreenPlacement.center, Quaternion.identity) as GameObject;
		GameObject _loadingText = Instantiate(loadingText, ScreenPlacement.bottomRight, Quaternion.identity) as GameObject;
		_loadingPanel = _loadingPanelObject.GetComponent<UIPanel>();
		
		//---- SET PARENT FOR ALL OBJECTS
		_loadingPanelObject.transform.parent = _guiRoot;
		_loadingText.transform.parent = _loadingPanelObject.transform;
		_skipButton.transform.parent = _guiRoot;
		_fadeToBlackSkipObj.transform.parent = _guiRoot;
		
		// The panel and the fade layer are both pushed 20 units up after parenting;
		// FadeInBlackPanel later moves the layer to (0, 0, -2).
		_loadingPanelObject.transform.position += new Vector3(0,20,0);
		_fadeToBlackSkipObj.transform.position += new Vector3(0,20,0);
	}
	
	
	void Update() {
		// Once loading has begun, Y no longer restarts the fade.
		if(_firstLevelIsLoading)
			return;
		
		if(InputManager.Instance.GetButtonDown("Y"))
			Skip();
	}
	
	#endregion
	
	public void LoadFirstLevel() {
		if(_firstLevelIsLoading)
			return;
		
		_firstLevelIsLoading = true;
		
		SaveData.SetBool("SeenIntro", true ,true);
		StartCoroutine("LoadLevel");
	}
	
	public void Skip() {
		StartCoroutine("FadeInBlackPanel");
		LoadFirstLevel();
	}
	
	IEnumerator LoadLevel() {
		_loadingPanel.StartTransition("Bring In Forward");
		
		yield return new WaitForSeconds(0.25f);
		Application.LoadLevel("World1_1"); 
	}
	
	IEnumerator FadeInBlackPanel() {
		_fadeToBlackSkip.transform.position = new Vector3(0, 0, -2);
		
		float _t = 0;
		Color _currentColor = new Color(0, 0, 0, 0);
		while(_t < 1f) {
			// Alpha rises by four times the frame time, so the fade takes about a quarter second,
			// matching the delay in LoadLevel.
			_t += Time.deltaTime * 4;
			
			_currentColor.a = _t;
			_fadeToBlackSkip.color = _currentColor;
			
			yield return null;
		}
	}
	
}
