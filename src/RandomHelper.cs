/*
 * Decides an enemy's HP with a rising-chance roll. Each failed roll narrows the range, so a 2-HP
 * or 3-HP enemy is guaranteed within a fixed number of calls. Both counters live in a lazily
 * created static instance and persist for the whole app run.
 */
using System;
using UnityEngine;

public class RandomHelper
{
    private static RandomHelper instance;
	private int startRandom2HP;
	private int startRandom3HP;

	private RandomHelper()
    {
    }

    public static RandomHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RandomHelper();
            }
            return instance;
        }
    }

	public int RandomEnemyHpByIndex(int index){
		int result = 1;

		//random 2 hp
		if(index > MyConstant.startIndexHaveEnemy2HP){
			// With an exclusive upper bound of 5, counter 0 gives a 1 in 5 chance, then 1 in 4, 1
			// in 3 and 1 in 2. At counter 4 the range holds only 4, so a 2-HP result is certain.
			int random = UnityEngine.Random.Range(startRandom2HP, MyConstant.startIndexHaveEnemy2HP);
			if (random == startRandom2HP) {
				startRandom2HP = 0;
				result = 2;
				Debug.Log ("Enemy 2 HP");
			} else {
				
				startRandom2HP +=1;
				if (startRandom2HP >= MyConstant.startIndexHaveEnemy2HP) {
					startRandom2HP = 0;
					result = 2;
					Debug.Log ("Enemy 2 HP");
				}
			}
		}

		//random 3hp
		if(index > MyConstant.startIndexHaveEnemy3HP){
			// This works the same way with bound 9, from a 1 in 9 chance up to certain at counter
			// 8. It runs after the 2-HP roll, so a 3-HP result replaces a 2-HP one, and both
			// counters advance on the same call.
			int random = UnityEngine.Random.Range(startRandom3HP, MyConstant.enemy3HPPercent);
			if (random == startRandom3HP) {
				startRandom3HP = 0;
				result = 3;
				Debug.Log ("Enemy 3 HP");
			} else {

				startRandom3HP +=1;
				if (startRandom3HP >= MyConstant.enemy3HPPercent) {
					startRandom3HP = 0;
					result = 3;
					Debug.Log ("Enemy 3 HP");
				}
			}
		}
		return result;
	}
}
