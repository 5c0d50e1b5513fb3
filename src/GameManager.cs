using UnityEngine;
using System.Collections;

public class GameManager : UnitySingleton<GameManager>
{
	public static event System.Action OnGameHasStarted;
	public static event System.Action PlayerIsDead;
	public static event System.Action OnEndOfLevel;
	public static event System.Action OnResettingLevel;

	public static event System.Action OnLoadMainMenu;
	public static event System.Action OnLoadNextLevel;
	public static event System.Action OnRestartLevel;
	public static event System.Action<bool> OnPauseTheGame;
	public static event System.Action OnLoadLevel;

	public static event System.Action OnDecreaseLifeCount;
	public static event System.Action OnIncreaseLifeCount;
	public static event System.Action OnUseExtraLife;

	public static event System.Action OnGetMana;
	public static event System.Action OnUseMana;
	
	public static event System.Action OnFoundVillager;
	public static event System.Action OnFoundChest;

	public static event System.Action<int> OnCollectGold;

	//string for Application.LoadLevel()
	public string levelName { get { return Application.loadedLevelName; } }

	//Name of level without its ID
	public string levelPrefixName { get; private set; }

	// the ID of a level, makes it easier to use LoadIndividualLevel()
	public int levelID { get; private set; }
	
	string _nextLevelName = string.Empty;
	//find out the next level's name based on the levelID
	public string nextLevelName {
		get {
			// _nextLevelName is kept between calls. A prefix or ID that no branch matches, such as
			// World1 with ID 11, returns the previous value, which starts out empty.
			switch(levelPrefixName)
			{
			case "World1":
			case "World2":
			case "World3":
					// IDs 1 to 9 step within the world: World1_4 leads to World1_5. ID 10 hands
					// over to that world's boss level.
					if (levelID < 10) {
						_nextLevelName = levelPrefixName + "_" + (levelID + 1);
					} else if (levelID == 10) {
						if(levelPrefixName == "World1") _nextLevelName = "BossLevel_1";
						else if(levelPrefixName == "World2") _nextLevelName = "BossLevel_2";
						else if(levelPrefixName == "World3") _nextLevelName = "BossLevel_3";
					}
				break;
			// Boss 1 leads to World2_1, boss 2 leads to World3_1, and boss 3 returns to the menu.
			case "BossLevel":
					if(levelID == 1) _nextLevelName = "World2_1";
					else if(levelID == 2) _nextLevelName = "World3_1";
					else if(levelID == 3) _nextLevelName = "MainMenu";
				break;
			case "TimeLevel":
				_nextLevelName = "MainMenu";
				break;
			default:
				break;
			}

			return _nextLevelName;
		}
	}

	//is the game running?
	public bool gameHasStarted { get { return _gameHasStarted; } }
	//is the player dead?
	public bool isGameOver { get { return lifeCount <= 0 ? true : false; } }
	//is the player at the end of the level
	public bool isLevelDone { get; private set; }

	//collected gold
	public int goldCount { get; private set; }
	//amount of gold saved
	public int savedGoldCount { get { return SaveData.GetInt("SavedGoldCount", 0); } }

	//total amount of gold collected
	public int goldCountTotal { get { return goldCount + savedGoldCount; } }

	//the chest has been found during this level
	public bool foundChest { get; private set; }
	//check if the chest has been found in a previous play of the level
	public bool savedFoundChest { get { return SaveData.GetBool("FoundChest_" + levelName, false); } }
	//status of the chest depending if it has been found in the game or if the player has already found it
	public bool foundChestState { get { return foundChest || savedFoundChest ? true : false; } }

	//get the villager states
	public VillagerState[] villagers { get { return _villagers; } }

	//level duration for timing the boss fight
	public float levelDuration { get { return Time.timeSinceLevelLoad; } }

	//Use this to get the player's transform
	public Transform player { get; private set; }

	//is the player vulnerable
	public bool playerCanGetHit { get; set; }

	int _lifeCount = 3;
	private int _defaultLifeCount = 3;

	bool _extraLife;
	bool _extraOneTimeLife;
	bool _usedExtraOneTimeLife;

	//the health count
	public int lifeCount { get { return _lifeCount; } }
	//get max health count
	public int maxLifeCount { get { return _extraLife ? _defaultLifeCount + 1 : _defaultLifeCount; } }
	//is the player's health to max
	public bool fullHealth { get { return lifeCount == maxLifeCount ? true : false; } }
	
	//extra one time life collected in the level
	public bool extraOneTimeLife { get { return _extraOneTimeLife; } }


	int _manaCount;
	int _defaultManaCount = 3;

	bool _extraMana;
	
	//the mana count
	public int manaCount { get { return _manaCount; } }
	//max mana count
	public int maxManaCount { get { return _extraMana ? _defaultManaCount + 1 : _defaultManaCount; } }
	//is the player's mana to max
	public bool fullMana { get{ return manaCount == maxManaCount ? true : false; } }
	//extra mana saved for a whole play session
	public bool extraMana { get { return _extraMana; } }

	bool _gameHasStarted;
	bool _godMode;

	VillagerState[] _villagers = new VillagerState[]
	{
		new VillagerState(),
		new VillagerState(),
		new VillagerState()
	};
	
	float _durationBeforeLoadTheLevel = 0.5f;
	float _durationForResetGame = 1.5f;

	void Awake()
	{
		// parent the manager as a child of the Managers tag
		ParentToSelectedObject.ParentToObjectWithTag(transform, "Managers");

		// get the ID of a level and the level prefix name
		levelID = int.Parse(SplittedLevelName(levelName)[1]);
		// Scene names must have the form Prefix_Number. "World2_7" gives prefix "World2" and ID 7.
		// A name with no underscore or a non-numeric second part makes int.Parse or the index
		// throw here.
		levelPrefixName = SplittedLevelName(levelName)[0];

		// player can get hit by default
		playerCanGetHit = true;

		_extraMana = SaveData.GetBool("ExtraMana", false);
		_extraOneTimeLife = SaveData.GetBool("ExtraOneTimeLife", false);
		// This must run after _extraMana is loaded, because maxManaCount reads it. With saved
		// ExtraMana the player starts with 4 mana, otherwise 3.
		_manaCount = SaveData.GetBool("FullManaOnStartup", false) ? maxManaCount : 0;

		for(int i = 0; i < villagers.Length; i++)
		{
			// The key matches the one written in SaveAllGameData, for example
			// "Found_World1_Level_3_Villager_0".
			villagers[i].savedFoundVillager = SaveData.GetBool(
				"Found_" + levelPrefixName + "_Level_" + levelID + "_Villager_" + i, false);
		}

	}

	public void GameHasStarted()
	{
		_gameHasStarted = true;

		if(OnGameHasStarted != null)
			OnGameHasStarted();
	}

	// set the player's transform => SetPlayer script
	public void SetPlayer(Transform playerTransform)
	{
		player = playerTransform;
	}

	public void PlayerGetHit()
	{
		if(_godMode || !playerCanGetHit)
			return;
		
		// The one-time extra life absorbs the first hit of a level without costing a life. Every
		// later hit reduces lifeCount.
		if(!extraOneTimeLife || (extraOneTimeLife && _usedExtraOneTimeLife))
		{
			_lifeCount--;
			if(OnDecreaseLifeCount != null)
				OnDecreaseLifeCount();
		}
		else if(extraOneTimeLife && !_usedExtraOneTimeLife)
		{
			_usedExtraOneTimeLife = true;
			if(OnUseExtraLife != null)
				OnUseExtraLife();
		}
		
		// This is checked after either branch, so a hit absorbed by the extra life never ends the
		// game.
		if(lifeCount <= 0)
		{
			GameOver();
		}
	}

	public void CollectGold(int value)
	{
		goldCount += value;

		if(OnCollectGold != null)
			OnCollectGold(goldCountTotal);
	}
	
	public void CollectLife()
	{
		if(lifeCount < maxLifeCount)
		{
			_lifeCount++;
			if(OnIncreaseLifeCount != null)
				OnIncreaseLifeCount();
		}
	}
	
	public void CollectMana()
	{
		if(manaCount < maxManaCount)
		{
			// Collecting mana refills it to the maximum instead of adding one.
			_manaCount = maxManaCount;
			if(OnGetMana != null)
				OnGetMana();
		}
	}

	public void UseMana()
	{
		if(manaCount > 0)
		{
			_manaCount--;
			if(OnUseMana != null)
				OnUseMana();
		}
	}

	public void FindingTheChest()
	{
		foundChest = true;
		if(OnFoundChest != null)
			OnFoundChest();
	}

	public void SetVillagerName(int id, string villagerName)
	{
		_villagers[id].villagerName = villagerName;
	}

	public void SetVillagerID(int id)
	{
		_villagers[id].villagerID = id;
	}

	public void FoundVillager(int id)
	{
		_villagers[id].foundVillager = true;
		
		if(OnFoundVillager != null)
			OnFoundVillager();
	}
	
	public bool GetVillagerStates(int id)
	{
		// The assignment also caches the combined state in foundVillagerState, and that value is
		// returned.
		return _villagers[id].foundVillagerState = _villagers[id].foundVillager || _villagers[id].savedFoundVillager ? true : false;
	}

	public void EndOfLevel()
	{
		isLevelDone = true;
		// Turning off hits at the goal keeps lives from changing after progress is saved.
		playerCanGetHit = false;

		SaveProgress();

		if(OnEndOfLevel != null)
			OnEndOfLevel();
	}

	public void SaveProgress()
	{
		SaveAllGameData();
	}

	public void LoadMainMenu()
	{
		// WaitForSeconds in LoadLevel runs on scaled time. With timeScale at 0 the load would
		// never happen.
		if(Time.timeScale == 0)
			Time.timeScale = 1;

		if(OnLoadMainMenu != null)
			OnLoadMainMenu();

		StartCoroutine(LoadLevel("MainMenu"));
	}
	
	public void LoadNextLevel()
	{
		if(OnLoadNextLevel != null)
			OnLoadNextLevel();
	
		StartCoroutine(LoadLevel(nextLevelName));
	}

	public void RestartLevel()
	{
		// RestartLevel can be called from the pause menu, so time must run again for the delayed
		// load to happen.
		Time.timeScale = 1;
		
		if(OnRestartLevel != null)
			OnRestartLevel();

		StartCoroutine(LoadLevel(levelName));
	}


	public void LoadLevelWithName(string level)
	{
		if(OnLoadLevel != null)
			OnLoadLevel();

		StartCoroutine(LoadLevel(level));
	}

	public void PauseGame()
	{
		// Pausing is blocked once the game is over, so the reset coroutine is not frozen by
		// timeScale 0.
		if(isGameOver)
			return;
	
		if(OnPauseTheGame != null)
			OnPauseTheGame(true);

		Time.timeScale = 0;
	}

	public void ResumeGame()
	{
		Time.timeScale = 1;

		if(OnPauseTheGame != null)
			OnPauseTheGame(false);
	}

	void GameOver()
	{
		if(PlayerIsDead != null)
			PlayerIsDead();

		// This starts the coroutine by name, which is what lets StopCoroutine("ResetGame") cancel
		// it.
		StartCoroutine("ResetGame");
	}
	
	IEnumerator ResetGame()
	{
		// The delay gives listeners of PlayerIsDead time to play the death sequence before the
		// level reloads.
		yield return new WaitForSeconds(_durationForResetGame);
		
		if(OnResettingLevel != null)
			OnResettingLevel();
			
		StartCoroutine(LoadLevel(levelName));
	}
	
	void SaveAllGameData()
	{
		// Time and boss levels keep no chest or villager records, but gold and unlocks are still
		// saved for them.
		if(levelPrefixName != "TimeLevel" && levelPrefixName != "BossLevel")
		{
			// The chest key uses the full scene name, while the villager keys use prefix and ID.
			// Both must stay in step with their readers.
			SaveData.SetBool("FoundChest_" + levelName, foundChestState, false);

			for(int i = 0; i < villagers.Length; i++)
			{
				SaveData.SetBool("Found_" + levelPrefixName + "_Level_" + levelID + "_Villager_" + i, GetVillagerStates(i), false);

				// This is read and written again on every pass. Only villagers found in this play
				// and not saved by an earlier play are added, so none is counted twice.
				int totalVillagerCount = SaveData.GetInt("TotalVillagerCount", 0);
				SaveData.SetInt("TotalVillagerCount", totalVillagerCount + 
				                (villagers[i].foundVillager && !villagers[i].savedFoundVillager ? 1 : 0), false);
			}
		}

		// goldCountTotal already includes the saved amount, so this stores the running total and
		// does not add to it.
		SaveData.SetInt("SavedGoldCount", goldCountTotal, false);
		// Reading nextLevelName refreshes _nextLevelName. The next line relies on that read having
		// just happened.
		if(nextLevelName != "MainMenu")
			SaveData.SetBool(_nextLevelName, true, false);

		SaveData.Save();
	}

	IEnumerator LoadLevel(string level)
	{
		yield return new WaitForSeconds(_durationBeforeLoadTheLevel);
		
		Application.LoadLevel(level);
	}

	string[] SplittedLevelName(string levelName)
	{
		return levelName.Split('_');
	}

}
