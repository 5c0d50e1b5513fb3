// Stand-in for the Unity engine.
namespace UnityEngine;

public class Component : Object
{
	internal bool _enabled, _started;

	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	/// <summary>
	/// Read-only here, while Unity's Component.tag can also be set.
	/// </summary>
	public string tag { get { return gameObject.tag; } }

	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

	internal Component CloneTo(GameObject target)
	{
		var clone = (Component)MemberwiseClone();
		clone.gameObject = target;
		target.components.Add(clone);
		return clone;
	}
}
