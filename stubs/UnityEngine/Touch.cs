// Stand-in for the Unity engine.
namespace UnityEngine;

public struct Touch
{
	public TouchPhase phase;
	public Vector2 position;
}
