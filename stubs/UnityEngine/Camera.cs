// Stand-in for the Unity engine.
namespace UnityEngine;

public class Camera : Behaviour
{
	public float orthographicSize = 5, aspect = 16f / 9;

	/// <summary>
	/// Any Camera counts here; Unity requires the MainCamera tag.
	/// </summary>
	public static Camera main { get { return FindObjectOfType<Camera>(); } }

	public Vector3 ViewportToWorldPoint(Vector3 position)
	{
		Vector3 p = transform.position;
		return new Vector3(p.x + (position.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (position.y - 0.5f) * 2 * orthographicSize, p.z + position.z);
	}
}
