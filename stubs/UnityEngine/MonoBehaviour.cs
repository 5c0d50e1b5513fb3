// Stand-in for the Unity engine.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	public Coroutine StartCoroutine(IEnumerator routine)
	{
		var coroutine = new Coroutine { owner = this, routine = routine };
		if(Engine.Resume(coroutine))
			Engine.coroutines.Add(coroutine);
		return coroutine;
	}

	public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
}
