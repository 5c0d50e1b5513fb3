// Stand-in for the Unity engine.
namespace UnityEngine;

public class ParticleSystem : Component
{
	public bool isPlaying { get; private set; }

	public void Play() { isPlaying = true; }
}
