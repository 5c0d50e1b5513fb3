/*
 * Loads levels through Scenes.Build and the host's Engine, drives time with Engine.Frame and
 * Engine.Run, then checks what the level managers leave in the scene, in Time and in saved data.
 * Durations count whole 1/60 s frames, so Run(0.4f) is 24 frames and Run(0.6f) is 36. Some tests
 * replace Engine.sceneBuilder with a wrapper around Scenes.Build that adds objects or pool entries
 * before the new scene is awakened.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static GameManager Level(string name)
	{
		Play.Reset();
		Play.Load(name);
		return GameManager.Instance;
	}

	[Theory]
	[InlineData("World2_3", "InGameScoreManager")]
	[InlineData("TimeLevel_1", "ChallengeGameScoreManager")]
	[InlineData("BossLevel_1", null)]
	public void SetUpMakesTheManagersAndTheThemeOnce(string level, string scoreManager)
	{
		Level(level);
		Engine.Frame();
		// FirstOrDefault gives null when no object name ends in ScoreManager, which is what the
		// boss level expects.
		Assert.Equal(scoreManager, Engine.scene.Select(g => g.name).FirstOrDefault(n => n.EndsWith("ScoreManager")));
		// Each operand uses Object's bool conversion, so the assertion passes only if all four
		// components are found and not destroyed.
		Assert.True(Object.FindObjectOfType<HiddenPlacesManager>() && Object.FindObjectOfType<PoolManager>() && Object.FindObjectOfType<AdManager>() && Object.FindObjectOfType<IAPManager>());
		// Expects no MasterManagerInstantiater component to remain after that first frame.
		Assert.Null(Object.FindObjectOfType<MasterManagerInstantiater>());
		PlayMainTheme theme = Object.FindObjectOfType<PlayMainTheme>();
		Assert.True(theme.GetComponent<AudioSource>().isPlaying);

		Play.Load("World1_1");
		Engine.Frame();
		// The theme's object was marked as kept, and Engine.Load skips destroying kept roots, so
		// the same component survives the load.
		Assert.Same(theme, Object.FindObjectOfType<PlayMainTheme>());
	}

	[Theory]
	[InlineData("World1_4", "World1_5")]
	[InlineData("World2_10", "BossLevel_2")]
	[InlineData("BossLevel_1", "World2_1")]
	[InlineData("BossLevel_3", "MainMenu")]
	[InlineData("TimeLevel_2", "MainMenu")]
	public void NextLevelLoadsHalfASecondLater(string level, string next)
	{
		Level(level).LoadNextLevel();
		// 24 frames: the level has not changed yet. After 12 more frames, 0.6 s in total, the next
		// level must be loaded. Engine.Load runs at the end of a frame, so the name changes on
		// that frame.
		Engine.Run(0.4f);
		Assert.Equal(level, Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void LoadsRaiseTheirEventsAndGoThroughAPause()
	{
		int raised = 0;
		GameManager.OnLoadNextLevel += () => raised++;
		GameManager.OnRestartLevel += () => raised++;
		GameManager.OnLoadMainMenu += () => raised++;
		GameManager.OnLoadLevel += () => raised++;
		GameManager game = Level("World1_1");
		game.PauseGame();
		Assert.Equal(0, Time.timeScale);
		game.ResumeGame();
		Assert.Equal(1, Time.timeScale);

		game.PauseGame();
		// The restart is issued while timeScale is 0, yet a new GameManager is expected within 0.6
		// s, so the load delay must not stall on scaled time.
		game.RestartLevel();
		Engine.Run(0.6f);
		Assert.NotSame(game, GameManager.Instance);
		GameManager.Instance.PauseGame();
		GameManager.Instance.LoadMainMenu();
		Engine.Run(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Level("World1_1").LoadLevelWithName("TheEnd");
		Engine.Run(0.6f);
		Assert.Equal("TheEnd", Application.loadedLevelName);
		// Across the three load calls, the four counted events must fire three times in total.
		Assert.Equal(3, raised);
	}

	[Fact]
	public void HitsTakeLivesUntilTheLevelReloads()
	{
		int dead = 0;
		GameManager.PlayerIsDead += () => dead++;
		Play.Reset();
		// Written without saveNow, so the value sits only in PlayerPrefs' in-memory dictionary,
		// where the level can still read it.
		SaveData.SetBool("ExtraOneTimeLife", true, false);
		Play.Load("World1_1");
		GameManager game = GameManager.Instance;
		game.PlayerGetHit();
		Assert.Equal(3, game.lifeCount);
		// With playerCanGetHit false, a hit must leave lifeCount unchanged.
		game.playerCanGetHit = false;
		game.PlayerGetHit();
		Assert.Equal(3, game.lifeCount);
		game.playerCanGetHit = true;
		game.PlayerGetHit();
		game.CollectLife();
		game.CollectLife();
		// After one more hit, two collected lives must bring lifeCount back to 3, not 4.
		Assert.Equal(3, game.lifeCount);

		game.PlayerGetHit();
		game.PlayerGetHit();
		game.PlayerGetHit();
		Assert.Equal(1, dead);
		game.PauseGame();
		// Pausing after death must leave timeScale at 1.
		Assert.Equal(1, Time.timeScale);
		// The reload must come after 1.9 s (114 frames) but by 2.1 s (126 frames).
		Engine.Run(1.9f);
		Assert.Same(game, GameManager.Instance);
		Engine.Run(0.2f);
		Assert.NotSame(game, GameManager.Instance);
	}

	[Fact]
	public void CollectingAddsToTheSavedGoldAndFillsMana()
	{
		int gold = 0, found = 0;
		GameManager.OnCollectGold += total => gold = total;
		GameManager.OnFoundChest += () => found++;
		GameManager.OnFoundVillager += () => found++;
		Play.Reset();
		SaveData.SetInt("SavedGoldCount", 5, false);
		SaveData.SetBool("ExtraMana", true, false);
		SaveData.SetBool("FullManaOnStartup", true, false);
		Play.Load("World1_1");
		GameManager game = GameManager.Instance;
		Assert.Equal(4, game.manaCount);
		game.UseMana();
		game.UseMana();
		game.CollectMana();
		// With ExtraMana and FullManaOnStartup saved, mana starts at 4, and two uses followed by
		// one collection must again give 4.
		Assert.Equal(4, game.manaCount);

		game.CollectGold(7);
		// 5 saved plus 7 collected gives a reported total of 12.
		Assert.Equal(12, gold);
		game.FindingTheChest();
		game.FoundVillager(2);
		Assert.Equal(2, found);
	}

	[Fact]
	public void EndOfLevelSavesWhatWasFoundAndCountsAVillagerOnce()
	{
		GameManager game = Level("World1_3");
		game.CollectGold(7);
		game.FindingTheChest();
		game.FoundVillager(1);
		game.EndOfLevel();
		Assert.Equal(7, SaveData.GetInt("SavedGoldCount", 0));
		// Finishing World1_3 unlocks World1_4 under a bool key named after that level.
		Assert.True(SaveData.GetBool("World1_4", false));

		game.RestartLevel();
		Engine.Run(0.6f);
		game = GameManager.Instance;
		// After the restart, the chest and villager 1 must read as already found, and villager 0
		// as not found.
		Assert.True(game.savedFoundChest && game.GetVillagerStates(1) && !game.GetVillagerStates(0));
		game.FoundVillager(1);
		game.EndOfLevel();
		// Finding villager 1 again must not add to the total, so it stays 1.
		Assert.Equal(1, SaveData.GetInt("TotalVillagerCount", 0));
	}

	[Fact]
	public void BossLevelsSaveOnlyGoldAndTheUnlock()
	{
		GameManager game = Level("BossLevel_1");
		game.CollectGold(3);
		game.FindingTheChest();
		game.EndOfLevel();
		Assert.Equal(3, SaveData.GetInt("SavedGoldCount", 0));
		Assert.True(SaveData.GetBool("World2_1", false));
		// A boss level saves gold and unlocks World2_1, but stores no found-chest key.
		Assert.False(SaveData.GetBool("FoundChest_BossLevel_1", false));
	}

	[Fact]
	public void InputComesFromFlagsButtonsAxesAndSwipes()
	{
		Level("World1_1");
		InputManager input = InputManager.Instance;
		Assert.False(input.JumpButtonDown());
		// Pressed buttons stay down only until the next Engine.Frame, which clears them.
		Input.Press("Jump");
		Input.Press("Action");
		input.spellAttackButton = true;
		Assert.True(input.JumpButtonDown() && input.FireButtonDown() && input.SpellAttackButtonDown());
		Input.SetAxis("Horizontal", -0.5f);
		// A raw value of -0.5 must come back snapped to -1.
		Assert.Equal(-1, input.GetHorzontalAxis());
		Input.SetAxis("Horizontal", 0);
		input.rightButtonDown = true;
		Assert.Equal(1, input.GetHorzontalAxis());
		Input.SetAxis("Vertical", -1);
		Assert.True(input.VerticalButtonDown());
		Engine.Frame();
		// Reset(false) keeps axes, so Vertical is still -1 here; VerticalButtonDown must report it
		// only on the first frame.
		Assert.False(input.VerticalButtonDown());

		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(0, 100) } };
		Assert.False(input.VerticalButtonDown());
		Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(0, 51) };
		Assert.False(input.VerticalButtonDown());
		// Touch is a struct, but an array element is a variable, so this edits the stored touch in
		// place. A drop of 49 units from y 100 must not count as a swipe, and a drop of 50 must.
		Input.touches[0].position = new Vector2(0, 50);
		Assert.True(input.VerticalButtonDown());
		input.controlButtonPressed = true;
		// Setting controlButtonPressed must suppress the swipe.
		Assert.False(input.VerticalButtonDown());
	}

	[Fact]
	public void PoolHandsOutThisWorldsObjectsInTurn()
	{
		Play.Reset();
		Engine.sceneBuilder = name => {
			Scenes.Build(name);
			PoolManager pool = Object.FindObjectOfType<MasterManagerInstantiater>().poolManager.GetComponent<PoolManager>();
			// The Fx prefab is not awakened, so FxReceiver only starts counting in the pooled
			// copies.
			pool.poolObjects[0].prefab.AddComponent<FxReceiver>();
			// Adds an "Empty" entry with no prefab ahead of Fx, and an entry for World2 after it.
			// Loading World1_1 must therefore fill only Fx and leave Other's items null.
			pool.poolObjects = new[] { new PoolManager.PoolObject { name = "Empty" } }.Concat(pool.poolObjects).Append(new PoolManager.PoolObject { name = "Other", initWorld = PoolManager.PoolObject.InitWorld.World2, count = 2, prefab = Engine.Prefab("Other") }).ToArray();
		};
		Play.Load("World1_1");
		PoolManager.PoolObject[] pools = PoolManager.Instance.poolObjects;
		Assert.Equal(new[] { "Fx_000", "Fx_001", "Fx_002" }, pools[1].items.Select(i => i.name));
		Assert.Null(pools[2].items);

		GameObject first = PoolManager.Instance.Instantiate("Fx", new Vector3(1, 2, 0), Quaternion.identity);
		GameObject second = PoolManager.Instance.Instantiate("Fx", new Vector3(3, 4, 0), Quaternion.identity);
		// The first two pooled copies are handed out in order, and each gets the requested
		// position.
		Assert.Equal(pools[1].items.Take(2), new[] { first, second });
		Assert.Equal(new Vector3(1, 2, 0), first.transform.position);
		Assert.True(first.GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.False(pools[1].items[2].GetComponentInChildren<ParticleSystem>().isPlaying);
		// Engine.Call also finds non-public methods, so the private receiver counts exactly one
		// MsgInstantiateFxObject per handed-out copy.
		Assert.Equal(1, first.GetComponent<FxReceiver>().messages);
	}

	class FxReceiver : MonoBehaviour
	{
		public int messages;

		void MsgInstantiateFxObject() { messages++; }
	}

	[Fact]
	public void HiddenPlaceTilesFadeOutWhileThePlayerIsInside()
	{
		Play.Reset();
		GameObject trigger = null;
		Collider2D player = null;
		Engine.sceneBuilder = name => {
			Scenes.Build(name);
			var tile = new GameObject("Tile") { tag = "HiddenPlaceTile" };
			tile.AddComponent<SpriteRenderer>();
			tile.AddComponent<BoxCollider2D>();
			trigger = new GameObject("HiddenPlace");
			trigger.AddComponent<HiddenPlaceTrigger>();
			trigger.AddComponent<BoxCollider2D>();
			player = new GameObject("Player") { tag = "Player" }.AddComponent<BoxCollider2D>();
		};
		Play.Load("World1_1");
		SpriteRenderer tileSprite = GameObject.FindGameObjectWithTag("HiddenPlaceTile").GetComponent<SpriteRenderer>();
		// Object.Destroy removes components at once, so the tile's collider is already gone here.
		Assert.Null(tileSprite.GetComponent<BoxCollider2D>());
		Assert.Equal(3, tileSprite.sortingOrder);

		// With timeScale 0, the fade can only progress on unscaled time.
		Time.timeScale = 0;
		// The trigger's own collider is Untagged, so this entry is ignored and alpha stays 1.
		trigger.SendMessage("OnTriggerEnter2D", trigger.GetComponent<BoxCollider2D>(), SendMessageOptions.DontRequireReceiver);
		Engine.Run(0.3f);
		Assert.Equal(1, tileSprite.color.a);
		trigger.SendMessage("OnTriggerEnter2D", player, SendMessageOptions.DontRequireReceiver);
		Engine.Run(0.15f);
		// Partway after 0.15 s and fully 0 by 0.3 s, so the fade must take more than 0.15 s and at
		// most 0.3 s.
		Assert.InRange(tileSprite.color.a, 0.01f, 0.99f);
		Engine.Run(0.15f);
		Assert.Equal(0, tileSprite.color.a);
		trigger.SendMessage("OnTriggerExit2D", player, SendMessageOptions.DontRequireReceiver);
		Engine.Run(0.3f);
		Assert.Equal(1, tileSprite.color.a);
	}
}
