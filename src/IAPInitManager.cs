/*
 * Initialises Google in-app billing with a public key when the object wakes.
 */
using UnityEngine;

public class IAPInitManager : MonoBehaviour {

	void Awake () {
		string _base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init( _base64EncodedPublicKey );
	}
	
}
