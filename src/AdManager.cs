/*
 * Gates rewarded video ads behind a pass counter kept on the Singleton. Start loads settings and
 * initializes the ads service. Each menu click raises the counter through CheckSetting, and an
 * approved check plays the ad. The ad's result callback restarts through ScenePlayManager, and
 * pausing saves the counter to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdManager : MonoBehaviour {

    public ScenePlayManager scenePlay;
    Singleton sin;
    /// <summary>
    /// Stays zero until the first approval, after which CheckSetting relies on the later threshold.
    /// </summary>
    int adShowCount = 0;

    // Use this for initialization
    void Start () {
        sin = Singleton.Instance;
        sin.LoadSetting();

        // init 
        if (!Advertisement.isInitialized)
        {
            // init with the ads game id
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
            Debug.Log("Init advertisement success");
        }

    }

    // Update is called once per frame
    void Update () {

    }

    public bool CheckSetting() {
        sin.passCountRewardedVideo++;
        Debug.Log("Pass time check setting: " + sin.passCountRewardedVideo);
        // The counter rises on every call, shown or not; with a first limit of 3, the fourth call
        // returns true and sets adShowCount to 1.
        if (adShowCount == 0 && sin.passCountRewardedVideo > MyConstant.cStoreRewardedAdsShowTimeFirst)
        {
            Debug.Log("pass time rewared first show : " + sin.passCountRewardedVideo);
            adShowCount++;
            return true;
        } else if (sin.passCountRewardedVideo > MyConstant.cStoreRewardedAdsShowAfterFirst) {
            Debug.Log("pass time rewared show second : " + sin.passCountRewardedVideo);

            return true;
        }

        return false;
    }

    public void onMenuBtnVideoAdsClick()
    {
        if (CheckSetting())
        {
            showRewardedAds();
        }
    }

    public void showRewardedAds()
    {
        // If the placement is not ready, nothing is shown and no restart happens.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };

            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad finish");
                // Finished and skipped both clear the count, while a failed show keeps it so the
                // next check can approve again.
                sin.passCountRewardedVideo = 0;
                scenePlay.btnRestartClick();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped");
                sin.passCountRewardedVideo = 0;
                scenePlay.btnRestartClick();
                break;
            case ShowResult.Failed:
                Debug.Log("Ad show failed");
                scenePlay.btnRestartClick();
                break;
        }
    }

    private void OnApplicationPause(bool paused)
    {
        Debug.Log("App pause");

        if (paused == true) {
            // The count is saved only when pausing, under kStoreRewardedAdsShow.
            PlayerPrefs.SetInt(MyConstant.kStoreRewardedAdsShow, sin.passCountRewardedVideo);
            PlayerPrefs.Save();
        }
    }
}
