/*
 * Starts Play Games sign-in as soon as the object wakes.
 */
using UnityEngine;

public class PlayGameServicesInitManager : MonoBehaviour {

	void Awake () {
		Prime31.PlayGameServices.authenticate();		
	}
}
