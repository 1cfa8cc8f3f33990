/*
 * Lays out one platform and its enemies. RandomCreate picks a side and one to three enemies, then
 * moves the platform to that side. It places the enemies from the outer edge inward, gives each
 * the platform's side and an HP based on the platform index, and appends them to the shared kill
 * queue. The platform recycles itself when it touches an object tagged "platformClear".
 */
using System;
using UnityEngine;

public class Platform : MonoBehaviour
{
    public Singleton.FingerState fingerState;

	// Use this for initialization
	void Start()
    {
       
    }

	// Update is called once per frame
	void Update()
    {
        
	}

    public void RandomCreate() {
		// Range with int arguments excludes the maximum, so this gives 1 to 3 enemies and a side
		// of 0 or 1.
		int enemyCount = UnityEngine.Random.Range(1,4);
		int side = UnityEngine.Random.Range(0,2);
		Vector3 pos = transform.position;
        if (side == 0) {
            fingerState = Singleton.FingerState.LEFT;
            transform.position = new Vector3(-1.36f, pos.y, pos.z);
        } else {
            fingerState = Singleton.FingerState.RIGHT;
			transform.position = new Vector3(1.36f,pos.y, pos.z);
		}
		for(int i = 0; i < enemyCount; i++) {
			CreateAEnemy(i);
		}
	}
    private void CreateAEnemy(int index) {
        GameObject enemyGO = ObjectPooling.Instance.getEnemy();
        enemyGO.SetActive(true);
        Vector3 pos = transform.position;
        if(fingerState == Singleton.FingerState.LEFT) {
            // On the left, indexes 0, 1 and 2 give x = -2.4, -1.45 and -0.5. The right side
            // mirrors these at 2.4, 1.45 and 0.5.
            enemyGO.transform.position = new Vector3(index*0.95f-2.4f,pos.y+0.889f,0);
        } else {
            enemyGO.transform.position = new Vector3(index * -0.95f + 2.4f, pos.y + 0.889f, 0);
        }

        BaseEnemy e = enemyGO.GetComponent<BaseEnemy>();
        e.fingerState = fingerState;
		// resetEnemy sets HP to 1 before the roll, so the recolour reflects the rolled value.
		e.resetEnemy ();
		e.RandomHPByIndex (ObjectPooling.Instance.platformIndex);
		// The order of addition sets the kill order: within a platform by index, then platform
		// after platform.
		Singleton.Instance.addEnemy(e);

    }

	private void OnTriggerEnter2D(Collider2D collision){
		if (collision.gameObject.tag.Equals ("platformClear")) {
			ObjectPooling.Instance.rePosPlatform(this.gameObject);
		}
	}
	
}
