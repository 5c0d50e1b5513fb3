/*
 * Keeps pre-built copies of prefabs and hands them out in rotation instead of creating new
 * objects. On wake, each pool whose world matches the current level prefix, or is marked All, is
 * filled with its count of copies. The copies are parked at safePosition under this manager.
 * Instantiate looks up a pool by name, moves its next copy into place, replays its particle system
 * if it has one, and sends it MsgInstantiateFxObject.
 */
using UnityEngine;

public class PoolManager : UnitySingleton<PoolManager> {

	[System.Serializable]
	public class PoolObject {
        #region Variables
		
        
		public enum InitWorld { All, World1, World2, World3, BossLevel, TimeLevel}
		public readonly Vector3 safePosition = new Vector3(-999, -999, 0);
        public string name;
        public InitWorld initWorld;
        public int count;
        public GameObject prefab;
        public bool includeParticleSystem;
        [HideInInspector]
        public GameObject[] items;
        [HideInInspector]
        public int _objectId;
        [HideInInspector]
        public GameObject currentObject;
        [HideInInspector]
        public ParticleSystem[] particleSystem;
		
		#endregion
		
        #region Logic
		
        public int objectId {
            // Wraps the ever-growing counter, so with count 3 successive calls use copies 0, 1, 2,
            // 0 and so on, reusing the oldest without checking whether it is still in use.
            get { return _objectId % count; }
        }
		
        #endregion
    }
	public PoolObject[] poolObjects;
	
	
    #region MonoBehaviour
		
	void Awake(){
		ParentToSelectedObject.ParentToObjectWithTag(transform , "Managers");
		
		for(int i = 0; i < poolObjects.Length; i++) {
			if(poolObjects[i].initWorld != PoolObject.InitWorld.All && poolObjects[i].initWorld.ToString() != UnitySingleton<GameManager>.Instance.levelPrefixName)
				continue;
			
			if(poolObjects[i].count == 0 || poolObjects[i].prefab == null) {
				continue;
			}
			
			poolObjects[i].items = new GameObject[poolObjects[i].count];
			
			if(poolObjects[i].includeParticleSystem)
				poolObjects[i].particleSystem = new ParticleSystem[poolObjects[i].count];
			
			for(int j = 0; j < poolObjects[i].count; j++) {
				poolObjects[i].items[j] = Instantiate(poolObjects[i].prefab, poolObjects[i].safePosition, Quaternion.identity) as GameObject;
				// Names get a zero pad: copy 7 becomes prefab_007 and copy 12 becomes prefab_012.
				poolObjects[i].items[j].name = poolObjects[i].prefab.name + "_" + (j < 10 ? "00" : "0") + j;
				poolObjects[i].items[j].transform.parent = transform;
				
				if(poolObjects[i].includeParticleSystem)
					poolObjects[i].particleSystem[j] = poolObjects[i].items[j].GetComponentInChildren<ParticleSystem>();	
			}
		}
	}
	
	#endregion
	
	public GameObject Instantiate(string name, Vector3 position, Quaternion rotation) {
		// An unknown name falls through to the first pool.
		int _index = 0;
		for(int i = 0; i < poolObjects.Length; i++) {
			if(poolObjects[i].name == name) {
				_index = i;
				break;
			}
		}
		poolObjects[_index].currentObject = poolObjects[_index].items[poolObjects[_index].objectId];
		poolObjects[_index].currentObject.transform.position = position;
		poolObjects[_index].currentObject.transform.rotation = rotation;
		
		if(poolObjects[_index].includeParticleSystem)
			poolObjects[_index].particleSystem[poolObjects[_index].objectId].Play();
		
		poolObjects[_index]._objectId++;
		
		poolObjects[_index].currentObject.SendMessage("MsgInstantiateFxObject", SendMessageOptions.DontRequireReceiver);
		
		return poolObjects[_index].currentObject;
	}
}
