/*
 * Tells OnEnterHiddenPlace listeners when a collider tagged Player enters (true) or leaves (false)
 * this trigger; other colliders are ignored.
 */
using UnityEngine;

public class HiddenPlaceTrigger : MonoBehaviour {

	public static event System.Action<bool> OnEnterHiddenPlace;

	void OnTriggerEnter2D(Collider2D other){ PlayerInside(other, true); }
	void OnTriggerExit2D(Collider2D other){ PlayerInside(other, false); }

	void PlayerInside(Collider2D other, bool isInside){
		if(other.tag == "Player" && OnEnterHiddenPlace != null)
			OnEnterHiddenPlace(isInside);
	}
}
