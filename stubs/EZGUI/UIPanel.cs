// Stand-in for the EZ GUI panel: a transition is only named and written out.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public string transition { get; private set; }

	public void StartTransition(string transitionName)
	{
		transition = transitionName;
		Console.WriteLine("StartTransition " + transitionName);
	}
}
