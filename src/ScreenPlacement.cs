/*
 * World positions of the main camera's top-left, centre and bottom-right viewport corners at
 * viewport depth zero, recomputed on every read.
 */
using UnityEngine;

public static class ScreenPlacement
{
	public static Vector3 topLeft { get { return Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 0)); } }
	public static Vector3 center { get { return Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)); } }
	public static Vector3 bottomRight { get { return Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)); } }
}
