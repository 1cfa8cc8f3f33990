/*
 * Pools platforms and enemies in a single list and tells them apart by object name. Start stacks
 * seven platforms upward, and each one spawns its enemies. When a platform reaches the clearing
 * trigger, rePosPlatform moves it above the highest one and spawns new enemies there.
 * platformIndex tracks the topmost platform, and Platform reads it to scale enemy HP.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooling : MonoBehaviour {

    private static ObjectPooling _instance;
    public GameObject enemyPrefab;
	public GameObject platformPrefab;
    public bool willGrow = false;
    private List<GameObject> pool;

    /// <summary>
    /// This holds the index of the topmost platform. Platform passes it to the HP roll.
    /// </summary>
    public int platformIndex;
    public static ObjectPooling Instance {
        get {
            // The instance is looked up in the scene on first access and then cached.
            if (_instance == null) {
                _instance = FindObjectOfType<ObjectPooling>();
            }
            return _instance;
        }
    }
    // Use this for initialization
    void Start() {
        pool = new List<GameObject>();
		createListPlatform();
    }
	public List<GameObject> GetPool(){
		return pool;
	}
	public void reCreateListPlatform(){
		// The pool also holds enemies, so every pooled object is hidden here, not only platforms.
		foreach (GameObject platform in GetPool()) {
			platform.SetActive (false);
		}
		platformIndex = 0;
		createListPlatform();
	}
	private void createListPlatform(){
		for(int i = 0; i<7; i++){
			createPlatformByIndex(i);
			// The index is set after the platform is created, so during creation of platform i the
			// enemy HP roll still sees the previous value. The loop ends with 6.
			platformIndex = i;
		}
	}
	private void createPlatformByIndex(int index){
		GameObject platform = getPlatform();
		platform.SetActive (true);
		// Platforms are 1.9 units apart starting at -3.5, so i = 0 gives -3.5 and i = 6 gives 7.9.
		float posY = -3.5f + index*1.9f;
		platform.transform.position = new Vector3(0,posY,0);
		Platform p = platform.GetComponent<Platform> ();
		p.RandomCreate ();
	}

	public void rePosPlatform(GameObject platform){
		Debug.Log("REpos Platform");
		// After the initial seven platforms, the first recycled one gets index 7, which places it
		// at y = 9.8 above the stack.
		platformIndex ++;
		float posY = -3.5f+platformIndex*1.9f;
		platform.transform.position = new Vector3(0,posY,0);
		Platform p = platform.GetComponent<Platform> ();
		p.RandomCreate ();
	}
    public GameObject getEnemy() {
        return getObject(enemyPrefab);
    }

	public GameObject getPlatform(){
		return getObject (platformPrefab);
	}
    /*
	=============
	private
	=============
	 */

    private GameObject getObject(GameObject prefabToPool) {
        for (int i = 0; i < pool.Count; i++) {
            // A match must be inactive and share the prefab's name.
            if (!pool[i].activeInHierarchy && pool[i].name.Equals(prefabToPool.name)) {
                return pool[i];
            }
        }

        if (willGrow) {
            GameObject go = Instantiate(prefabToPool);
            go.transform.parent = gameObject.transform;
            // Instantiate names the copy with a "(Clone)" suffix, so the name is reset to match
            // the name test above.
            go.name = prefabToPool.name;
            pool.Add(go);
            return go;
        } else {
            // When willGrow is false and no inactive match exists, the method returns null.
            Debug.Log("GetObject null");
        }
        return null;
    }

    private GameObject CreateObjFromPrefab(GameObject prefab) {
        GameObject go = Instantiate(prefab);
        go.transform.parent = gameObject.transform;
        go.name = prefab.name;
        pool.Add(go);
        return go;
    }

    internal void DeactiveObject(GameObject prefabToPool) {
        for (int i = 0; i < pool.Count; i++) {
            // Every active object with this name is hidden, not just one.
            if (pool[i].activeInHierarchy && pool[i].name.Equals(prefabToPool.name)) {
                pool[i].SetActive(false);
            }
        }
    }

    public void DeactiveAllObject() {
        foreach (GameObject go in pool) {
            Destroy(go);
        }
        pool.Clear();
    }

    public void DestroyAndRemoveObject(GameObject go, float afterTime) {
        // Removing the object from the list first stops getObject from handing it out while its
        // timed destroy is pending.
        pool.Remove(go);
        Destroy(go, afterTime);
    }
}
