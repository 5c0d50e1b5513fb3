// Stand-in for the Unity engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
	public string tag = "Untagged";
	internal readonly List<Component> components = new List<Component>();
	internal bool _prefab, _kept;

	public Transform transform { get; private set; }

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	public T AddComponent<T>() where T : Component
	{
		T c = System.Activator.CreateInstance<T>();
		c.gameObject = this;
		components.Add(c);
		if(!_prefab)
			Engine.Awaken(c);
		return c;
	}

	public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

	public T GetComponentInChildren<T>() where T : Component
	{
		return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c is not null);
	}

	public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

	/// <summary>
	/// Options are ignored; Unity logs an error when RequireReceiver finds no receiver.
	/// </summary>
	public void SendMessage(string methodName, object value, SendMessageOptions options)
	{
		foreach(Component c in components.ToArray())
			Engine.Call(c, methodName, value);
	}

	public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

	public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.scene.Where(g => g.tag == tag).ToArray(); }
}
