// Stand-in for the Unity engine.
namespace UnityEngine;

public class WaitForSeconds
{
	internal readonly float seconds;

	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
