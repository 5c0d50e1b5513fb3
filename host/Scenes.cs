/*
 * Builds each named scene by creating its GameObjects in code. Every scene gets a Managers object,
 * a GuiRoot object and a camera, then the managers that scene needs. Build runs as
 * Engine.sceneBuilder inside Engine.Load, which holds back Awake until the builder returns, so
 * fields set right after AddComponent are in place before that component's Awake. Prefabs come
 * from Engine.Prefab, so they stay out of the scene and are not awakened.
 */
using System.Text.RegularExpressions;
using UnityEngine;

// Stand-in for the Unity scene files: makes each scene's objects, with blank placeholder prefabs.
public static class Scenes
{
	public static void Build(string name)
	{
		new GameObject("Managers").tag = "Managers";
		new GameObject("GuiRoot").tag = "GuiRoot";
		new GameObject("Main Camera").AddComponent<Camera>();

		switch(name)
		{
		case "StartUp":
			Add<StartUpManager>();
			Add<IAPInitManager>();
			Add<PlayGameServicesInitManager>();
			break;
		case "Intro":
			IntroManager intro = Add<IntroManager>();
			intro.skipButton = Engine.Prefab("SkipButton");
			intro.loadingText = Engine.Prefab("LoadingText");
			intro.fadeToBlackSkipObject = Prefab<SpriteRenderer>("FadeToBlackSkip");
			intro.loadingPanel = Prefab<UIPanel>("LoadingPanel");
			break;
		case "MainMenu":
			Add<MainMenuManager>();
			Add<GuiManagerMainMenu>();
			Add<AdManager>();
			Add<IAPManager>();
			break;
		case "TheEnd":
			Add<TheEndManager>().fadeToBlackObject = Prefab<SpriteRenderer>("FadeToBlack");
			break;
		default:
			// Matches World1_1 through World3_10, BossLevel_1 through BossLevel_3 and TimeLevel_
			// with any digits; any other name, such as World4_1, gets only the three shared
			// objects.
			if(Regex.IsMatch(name, @"^(World[1-3]_([1-9]|10)|BossLevel_[1-3]|TimeLevel_\d+)$"))
				Level();
			break;
		}
	}

	static void Level()
	{
		MasterManagerInstantiater instantiater = Add<MasterManagerInstantiater>();
		instantiater.hiddenPlacesManager = Prefab<HiddenPlacesManager>("HiddenPlacesManager");
		instantiater.adManager = Prefab<AdManager>("AdManager");
		instantiater.IAPManager = Prefab<IAPManager>("IAPManager");
		instantiater.playMusic = Prefab<PlayMainTheme>("PlayMusic");
		// PlayMainTheme's Awake plays the AudioSource it gets with GetComponent, so the prefab
		// needs one before it is instantiated.
		instantiater.playMusic.AddComponent<AudioSource>();

		GameObject fx = Engine.Prefab("Fx");
		Prefab<ParticleSystem>("Particles").transform.parent = fx.transform;
		instantiater.poolManager = Prefab<PoolManager>("PoolManager");
		instantiater.poolManager.GetComponent<PoolManager>().poolObjects = new[] {
			new PoolManager.PoolObject { name = "Fx", count = 3, prefab = fx, includeParticleSystem = true }
		};

		// Every public GameObject field left null gets a blank prefab named after the field, so
		// none of them is left null.
		foreach(var field in typeof(MasterManagerInstantiater).GetFields())
			if(field.FieldType == typeof(GameObject) && field.GetValue(instantiater) == null)
				field.SetValue(instantiater, Engine.Prefab(field.Name));

		// Registered under these paths so that Resources.Load can return them; this only happens
		// for level scenes.
		Resources.Keep("Gui/InGameScoreManager", Engine.Prefab("InGameScoreManager"));
		Resources.Keep("Gui/ChallengeGameScoreManager", Engine.Prefab("ChallengeGameScoreManager"));
	}

	static T Add<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	static GameObject Prefab<T>(string name) where T : Component
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent<T>();
		return prefab;
	}
}
