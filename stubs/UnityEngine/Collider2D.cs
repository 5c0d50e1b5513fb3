// Stand-in for the Unity engine.
namespace UnityEngine;

public class Collider2D : Behaviour { }
