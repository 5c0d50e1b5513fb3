/*
 * Lazy instance for each type: the cached one, else the first T in the scene, else a new object
 * carrying T. A destroyed cached instance counts as null.
 */
using UnityEngine;

public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance {
		get {
			if(_instance == null)
				_instance = FindObjectOfType<T>();
			if(_instance == null)
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return _instance;
		}
	}
}
