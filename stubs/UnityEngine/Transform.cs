// Stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	/// <summary>
	/// World-space only: unlike Unity, children do not move with their parent.
	/// </summary>
	public Vector3 position;
	public Quaternion rotation;
	internal readonly List<Transform> children = new List<Transform>();
	Transform _parent;

	public Transform parent
	{
		get { return _parent; }
		set
		{
			if(_parent is not null)
				_parent.children.Remove(this);
			_parent = value;
			if(value is not null)
				value.children.Add(this);
		}
	}

	public Transform root { get { return _parent is null ? this : _parent.root; } }
}
