// Stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
	public string name;
	internal bool _destroyed;

	public static implicit operator bool(Object obj) { return obj is not null && !obj._destroyed; }
	public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !a && !b; }
	public static bool operator !=(Object a, Object b) { return !(a == b); }

	public static Object Instantiate(Object original)
	{
		Transform from = ((GameObject)original).transform;
		return Instantiate(original, from.position, from.rotation);
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		var cloned = new List<Component>();
		GameObject clone = Clone((GameObject)original, null, cloned);
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		foreach(Component c in cloned)
			Engine.Awaken(c);
		return clone;
	}

	static GameObject Clone(GameObject original, Transform parent, List<Component> cloned)
	{
		var clone = new GameObject(original.name) { tag = original.tag };
		clone.transform.parent = parent;
		clone.transform.position = original.transform.position;
		foreach(Component c in original.components)
			if(c is not Transform)
				cloned.Add(c.CloneTo(clone));
		foreach(Transform child in original.transform.children)
			Clone(child.gameObject, clone.transform, cloned);
		return clone;
	}

	/// <summary>
	/// Destroys at once, unlike Unity, which delays destruction until after the current frame's
	/// update.
	/// </summary>
	public static void Destroy(Object obj)
	{
		if(!obj)
			return;
		if(obj is GameObject g)
		{
			g.transform.parent = null;
			foreach(Transform child in g.transform.children.ToArray())
				Destroy(child.gameObject);
			foreach(Component c in g.components.ToArray())
				Destroy(c);
			Engine.scene.Remove(g);
		}
		else
		{
			var c = (Component)obj;
			if(c._enabled)
				Engine.Call(c, "OnDisable");
			c.gameObject.components.Remove(c);
		}
		obj._destroyed = true;
	}

	/// <summary>
	/// A Component argument throws here, while Unity keeps the component's GameObject.
	/// </summary>
	public static void DontDestroyOnLoad(Object target) { ((GameObject)target)._kept = true; }

	public static T FindObjectOfType<T>() where T : Object
	{
		foreach(GameObject g in Engine.scene)
			foreach(Component c in g.components)
				if(c is T found)
					return found;
		return null;
	}
}
