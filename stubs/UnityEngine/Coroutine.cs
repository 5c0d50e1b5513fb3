// Stand-in for the Unity engine.
using System.Collections;

namespace UnityEngine;

public class Coroutine
{
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal float resumeAt;
	internal int frame;
}
