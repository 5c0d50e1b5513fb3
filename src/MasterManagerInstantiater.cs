/*
 * Spawns the per-level manager prefabs on wake, then adds a score manager chosen by the current
 * level prefix: the in-game one for World1 to World3, the challenge one for TimeLevel, and none
 * otherwise. On start it creates the music player only if no PlayMainTheme exists yet, then
 * destroys itself.
 */
using UnityEngine;

public class MasterManagerInstantiater : MonoBehaviour {
	
	public GameObject dropItemManager, hiddenPlacesManager, audioManager, playMusic, cameraBoundsManager, guiManager,
					  controlButtonManager, checkForController, voiceOverManager, poolManager, achievementManager,
					  GA_EventManager, adManager, IAPManager;
	
	void Awake () {
		Instantiate(dropItemManager);
		Instantiate(hiddenPlacesManager);
		Instantiate(audioManager);
		Instantiate(cameraBoundsManager);
		Instantiate(guiManager);
		Instantiate(controlButtonManager);
		Instantiate(checkForController);
		Instantiate(voiceOverManager);
		Instantiate(poolManager);
		Instantiate(achievementManager);
		Instantiate(GA_EventManager);
		Instantiate(adManager);
		Instantiate(IAPManager);
		
		GameObject _inGameScoreManager = null;
		if(UnitySingleton<GameManager>.Instance.levelPrefixName == "World1" || UnitySingleton<GameManager>.Instance.levelPrefixName == "World2" ||  UnitySingleton<GameManager>.Instance.levelPrefixName == "World3")
			_inGameScoreManager = Resources.Load("Gui/InGameScoreManager") as GameObject;
		else if(UnitySingleton<GameManager>.Instance.levelPrefixName == "TimeLevel")
			_inGameScoreManager = Resources.Load("Gui/ChallengeGameScoreManager") as GameObject;
		
		if(_inGameScoreManager != null)
			Instantiate(_inGameScoreManager);
	}
	
	void Start(){
		// Checking first avoids creating a second music player when one already exists.
		PlayMainTheme _alreadyCreated = FindObjectOfType<PlayMainTheme>();
		if(_alreadyCreated == null){
			GameObject _playMainTheme = Instantiate(playMusic) as GameObject;
			_playMainTheme.name = "_PlayMainTheme";
		}
		Destroy(gameObject);
	}
	
}
