/*
 * Holds shared settings: PlayerPrefs key names, coin and ad counters, and the enemy HP rules used
 * by RandomHelper and BaseEnemy.
 */
using UnityEngine;

public class MyConstant
{
    public MyConstant()
    {
    }
	public static string kStoreTotalCoin = "keyStorageTotalCoin";
	public static string kStoreAvailableChar = "keyStorageAvailableCharacter";
	public static string kStoreSpecialDeal = "keyStorageSpecialDealNumber";
	public static string kStoreRemoveAds = "keyStorageRemoveAds";
	public static string kStoreHighScore = "keyStorageHighScore";
	public static string kStoreRewardedAdsShow = "keyStorageRewardedAdsShow";

	public static int cStoreRewardedAdsShowTimeFirst = 4;
	public static int cStoreRewardedAdsShowAfterFirst = 6;
	public static int cStoreRewarededAdsCoin = 40;

	/// <summary>
	/// RandomHelper allows 2-HP enemies only when the platform index is above 5, and 3-HP enemies
	/// only above 10.
	/// </summary>
	public static int startIndexHaveEnemy2HP = 5;
	public static int startIndexHaveEnemy3HP = 10;

	public static int enemy2HPPercent = 4;
	/// <summary>
	/// RandomHelper uses this value as the exclusive upper bound of its 3-HP roll.
	/// </summary>
	public static int enemy3HPPercent = 9;

	public static Color enemy3HPcolor = Color.red;
	public static Color enemy2HPcolor = Color.green;

}
