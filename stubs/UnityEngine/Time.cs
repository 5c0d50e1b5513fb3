// Stand-in for the Unity engine.
namespace UnityEngine;

public static class Time
{
	public static float timeScale = 1;
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	public static float unscaledDeltaTime { get; internal set; }
	public static float timeSinceLevelLoad { get; internal set; }
}
