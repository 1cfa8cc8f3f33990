using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds state that lasts across scenes as a plain static instance: the score, coins, the
/// rewarded-video count and the queue of live enemies. Platforms append enemies, the hero reads the
/// first two entries, and a dying enemy removes the head. Coins are read from and written to
/// PlayerPrefs.
/// </summary>
public class Singleton
{
    public List<BaseEnemy> listEnemy;
    public int cScore;
	public int totalCoin;
	public int passCountRewardedVideo;
    private static Singleton instance;
	public enum FingerState{
		LEFT,RIGHT
	}
    private Singleton()
    {
    }

    public static Singleton Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Singleton();
                // The list is created here, so addEnemy can be called right after first access.
                instance.listEnemy = new List<BaseEnemy>();
            }
            return instance;
        }
    }
	public void LoadSetting(){
		// GetInt returns 0 when the key has never been saved, so a fresh install starts with 0
		// coins.
		totalCoin = PlayerPrefs.GetInt(MyConstant.kStoreTotalCoin);
		Debug.Log ("total coin: " + totalCoin);
		passCountRewardedVideo = PlayerPrefs.GetInt(MyConstant.kStoreRewardedAdsShow);

	}
	public void saveTotalCoin(int coin){

		totalCoin = coin;
		PlayerPrefs.SetInt(MyConstant.kStoreTotalCoin,totalCoin);
		// Save writes to disk right away, so the coin count survives a crash.
		PlayerPrefs.Save();



	}
    public void addEnemy(BaseEnemy aEnemy) {
        listEnemy.Add(aEnemy);
    }
    public void removeEnemy(BaseEnemy aEnemy) {
        // The argument is not used. The head is always removed, since the hero only ever kills the
        // front enemy.
        listEnemy.RemoveAt(0);
    }
    public void removeAllEnemy() {
        listEnemy.RemoveRange(0, listEnemy.Count);
    }

    public BaseEnemy NextEnemy(){
        // Callers read this before the head is removed, so index 1 is the enemy that will be next
        // in line.
        return listEnemy[1];
    }

    public BaseEnemy currentFirstEnemy() {
        return listEnemy[0];
    }
}
