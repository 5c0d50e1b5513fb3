// Stand-in for the Unity engine.
namespace UnityEngine;

public class SpriteRenderer : Component
{
	public Color color = new Color(1, 1, 1, 1);
	public int sortingOrder;
}
