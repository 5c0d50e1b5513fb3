/*
 * Creates a black fade sprite under the GUI root for the ending scene. LoadMainMenu then runs two
 * coroutines at once: one fades the sprite in over about a second, and the other loads the main
 * menu after 1.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class TheEndManager : UnitySingleton<TheEndManager> {

    #region Variables
	
	public GameObject fadeToBlackObject;
	
	Transform _guiRoot;
	SpriteRenderer _fadeToBlack;

    #endregion
	
    #region MonoBehaviour
	
	void Awake () {
		ParentToSelectedObject.ParentToObjectWithTag(transform , "Managers");
		
		_guiRoot = GameObject.FindGameObjectWithTag("GuiRoot").transform;
		
		GameObject _fadeToBlackObject = Instantiate(fadeToBlackObject, ScreenPlacement.center, Quaternion.identity) as GameObject;
		_fadeToBlack = _fadeToBlackObject.GetComponent<SpriteRenderer>();
		
		_fadeToBlackObject.transform.parent = _guiRoot;
		_fadeToBlackObject.transform.position += new Vector3(0,20,0);
	}
	
	#endregion
	
    #region Logic
	
	public void LoadMainMenu() {
		StartCoroutine("FadeInBlackObject");
		StartCoroutine("LoadMainMenuScene");
	}
	
	#endregion
	
	IEnumerator FadeInBlackObject() {
		Color _currentColor = new Color(0, 0, 0, 0);
		
		float _t = 0;
		
		// Resets the sprite to the origin at z -3, undoing the 20-unit offset applied on wake.
		_fadeToBlack.transform.position = new Vector3(0, 0, -3);
		while(_t < 1) {
			_t += Time.deltaTime;
			_currentColor.a = Mathf.Lerp(0, 1, _t);
			
			_fadeToBlack.color = _currentColor;
			yield return null;
		}
	}
	
	IEnumerator LoadMainMenuScene() {
		yield return new WaitForSeconds(1.2f);
		Application.LoadLevel("MainMenu");
	}
}
