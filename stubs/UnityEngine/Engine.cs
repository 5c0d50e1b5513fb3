// Stand-in for the Unity engine: the player's side, which the host drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	/// <summary>
	/// Every frame lasts exactly 1/60 s, unlike Unity's measured frame time.
	/// </summary>
	const float FrameTime = 1f / 60;

	public static Action<string> sceneBuilder;
	public static readonly List<GameObject> scene = new List<GameObject>();
	public static bool hasQuit { get; internal set; }

	internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
	internal static readonly List<Action> later = new List<Action>();
	internal static string pendingLevel;
	static List<Component> _unawakened;
	static int _frame;

	public static void Frame()
	{
		_frame++;
		Time.unscaledDeltaTime = FrameTime;
		Time.deltaTime = FrameTime * Time.timeScale;
		Time.time += Time.deltaTime;
		Time.timeSinceLevelLoad += Time.deltaTime;

		Action[] answers = later.ToArray();
		later.Clear();
		foreach(Action answer in answers)
			answer();

		foreach(GameObject g in scene.ToArray())
			foreach(Component c in g.components.ToArray())
			{
				if(c && !c._started)
				{
					c._started = true;
					Call(c, "Start");
				}
				if(c)
					Call(c, "Update");
			}

		foreach(Coroutine c in coroutines.ToArray())
			if(!c.owner || _frame > c.frame && Time.time >= c.resumeAt && !Resume(c))
				coroutines.Remove(c);

		Input.Reset(false);
		if(pendingLevel != null)
			Load();
	}

	public static void Run(float seconds)
	{
		for(int i = 0; i < Math.Round(seconds / FrameTime); i++)
			Frame();
	}

	public static GameObject Prefab(string name)
	{
		var prefab = new GameObject(name);
		scene.Remove(prefab);
		prefab._prefab = true;
		return prefab;
	}

	public static void Reset()
	{
		foreach(GameObject g in scene.ToArray())
			Object.Destroy(g);
		coroutines.Clear();
		later.Clear();
		pendingLevel = null;
		hasQuit = false;
		Time.timeScale = 1;
		Time.time = Time.timeSinceLevelLoad = 0;
		Input.Reset(true);
	}

	static void Load()
	{
		string level = pendingLevel;
		pendingLevel = null;
		foreach(GameObject g in scene.ToArray())
			if(!g.transform.root.gameObject._kept)
				Object.Destroy(g);
		Application.loadedLevelName = level;
		Time.timeSinceLevelLoad = 0;
		Console.WriteLine("LoadLevel " + level);

		_unawakened = new List<Component>();
		sceneBuilder(level);
		List<Component> built = _unawakened;
		_unawakened = null;
		foreach(Component c in built)
			if(c)
				Awaken(c);
	}

	internal static void Awaken(Component c)
	{
		if(_unawakened != null)
		{
			_unawakened.Add(c);
			return;
		}
		c._enabled = true;
		Call(c, "Awake");
		Call(c, "OnEnable");
	}

	internal static bool Resume(Coroutine c)
	{
		if(!c.routine.MoveNext())
			return false;
		var wait = c.routine.Current as WaitForSeconds;
		// Any yield other than WaitForSeconds waits one frame, unlike Unity, which also waits on
		// nested coroutines and other yield instructions.
		c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		c.frame = _frame;
		return true;
	}

	internal static object Call(Component c, string methodName, object argument = null)
	{
		object result = null;
		foreach(MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			ParameterInfo[] p = m.GetParameters();
			if(m.Name == methodName && (p.Length == 0 || p.Length == 1 && p[0].ParameterType.IsInstanceOfType(argument)))
				result = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { argument }, null);
		}
		return result;
	}
}
