/*
 * Keeps its object across level loads and starts that object's AudioSource in Awake.
 */
using UnityEngine;

public class PlayMainTheme : MonoBehaviour {

	void Awake(){
		DontDestroyOnLoad(gameObject);
		GetComponent<AudioSource>().Play();
	}
}
