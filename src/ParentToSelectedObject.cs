/*
 * Re-parents a transform under the first object with the given tag, which must exist.
 */
using UnityEngine;

public static class ParentToSelectedObject
{
	public static void ParentToObjectWithTag(Transform child, string tag)
	{
		child.parent = GameObject.FindGameObjectWithTag(tag).transform;
	}
}
