// Stand-in for the Unity engine.
namespace UnityEngine;

public class BoxCollider2D : Collider2D { }
