/*
 * Gathers every sprite tagged as a hidden-place tile when the scene wakes, removes any
 * BoxCollider2D from it and sets its sorting order to 3. When the trigger event reports entry, all
 * the tiles fade to transparent together over a quarter second, and on exit they fade back to
 * opaque.
 */
using UnityEngine;

public class HiddenPlacesManager : MonoBehaviour {
	
	SpriteRenderer[] _sprites;
	
	
	void Awake(){
		GameObject[] go = GameObject.FindGameObjectsWithTag("HiddenPlaceTile");
		if(go.Length != 0){
			_sprites = new SpriteRenderer[go.Length];
			for(int i=0; i<go.Length; i++){
				_sprites[i] = go[i].GetComponent<SpriteRenderer>();
				if(_sprites[i].GetComponent<BoxCollider2D>())
					Destroy(_sprites[i].GetComponent<BoxCollider2D>());
				_sprites[i].sortingOrder = 3;
			}
		}
	}
	
	
	void Start(){
		ParentToSelectedObject.ParentToObjectWithTag(transform , "Managers");
	}
	
	
	void OnEnable(){ HiddenPlaceTrigger.OnEnterHiddenPlace += HiddenPlaceActivate; }
	void OnDisable(){ HiddenPlaceTrigger.OnEnterHiddenPlace -= HiddenPlaceActivate; }
	
	
	void Fade(bool active){
		// _sprites stays null when no tagged tile exists, so fading is skipped in that case.
		if(_sprites == null || _sprites.Length == 0)
			return;
		if(active)
			StartCoroutine(SpriteFade.FadeAlphaTo(_sprites, 0.0f, 0.25f, true, InterpolationType.Hermite));
		else
			StartCoroutine(SpriteFade.FadeAlphaTo(_sprites, 1.0f, 0.25f, true, InterpolationType.Hermite));
	}
	
	
	void HiddenPlaceActivate(bool isActive){
		Fade(isActive);
	}
	
}
