/*
 * Runs one round of play in this scene. Start resets the score, enemies, camera, backgrounds,
 * platforms and hero, then begins a countdown that Update advances every 0.8 seconds, releasing
 * the hero and first enemy at "GO!". The score is kept in Singleton.Instance.cScore and mirrored
 * to txtScore. The game-over screen compares it with a high score stored in PlayerPrefs, and
 * restart either shows a rewarded ad or resets and counts down again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ScenePlayManager : MonoBehaviour{

	public GameObject panelGameOver;
	public Text txtScore;
	public Text txtStart;
	public Text txtHighScore;
	public GameObject bg, bg1;

	private float startTime;
	private bool isCountDownTime;
	private int countdownPlay;

	private BaseHero hero;
	private float maxTxtCountdownScale = 4.0f;

	private List<String> pushTexts;

	private AdManager adManager;

	// Use this for initialization
	void Start () {
		adManager = FindObjectOfType<AdManager>();

		txtScore.text = Singleton.Instance.cScore + "";
		// The hero must be found before PrepareForNewPlay, which calls methods on it.
		hero = FindObjectOfType<BaseHero>();

		PrepareForNewPlay();
		ShowCountDownBeforePlay();

		pushTexts = new List<String>();
		pushTexts.Add("Let's play harder !!!");
		pushTexts.Add("Move fast and BREAKKKKKK THING !");
		pushTexts.Add("Another round? Right?");
		pushTexts.Add("Do you wanna kick someone?");
		pushTexts.Add("Focus and ... RELAX");
		pushTexts.Add("Nothing can stop me!");
	}

	// Update is called once per frame
	void Update () {

	if (isCountDownTime) {
			float diffTime = Time.time - startTime;
			if (diffTime > 0.8f) {
				startTime = Time.time;
				countdownPlay--;
				// Steps run 3, 2, 1, then 0 shows "GO!" and starts play, and -1 hides the text one
				// step later.
				if (countdownPlay == 0) {
					txtStart.text = "GO!";
					StartHeroAndEnemy();
				} else if (countdownPlay == -1) {
					HideCountDownPlay ();
				} else {
					txtStart.text = countdownPlay + "";
				}

				txtStart.rectTransform.localScale = Vector3.one;
			} else {
				// The text grows linearly from scale 1 to maxTxtCountdownScale over each 0.8 s
				// step; at diffTime 0.4 it is 0.4 * 3 / 0.8 + 1 = 2.5.
				float currentScale = diffTime * (maxTxtCountdownScale - 1.0f) / 0.8f + 1.0f;
				txtStart.rectTransform.localScale = new Vector3(currentScale, currentScale, 1);
			}
		}
	}

	/// <summary>
	/// Shared by Start and the restart button to reset a round.
	/// </summary>
	private void PrepareForNewPlay() {
		txtStart.text = "3";

		Singleton.Instance.cScore = 0;
		txtScore.text = Singleton.Instance.cScore + "";
		Singleton.Instance.removeAllEnemy();

		hero.setHeroState(BaseHero.HeroState.PREPARE_IDLE);

		Camera.main.transform.position = new Vector3(0, 0, -10);

		bg.transform.position = new Vector3(0, 5, 0);
		bg1.transform.position = new Vector3(0, 25, 0);
		ObjectPooling.Instance.reCreateListPlatform();
		hero.resetHero();
	}

	public void ShowCountDownBeforePlay() {
		txtStart.gameObject.SetActive(true);
		startTime = Time.time;
		isCountDownTime = true;
		countdownPlay = 3;
	}

	public void HideCountDownPlay() {
		txtStart.gameObject.SetActive(false);
		isCountDownTime = false;
	}

	public void StartHeroAndEnemy() {
		hero.setHeroState(BaseHero.HeroState.IDLE);

		Singleton.Instance.currentFirstEnemy().actPrepareThrow();
	}

	public void updateScore(int addedScore) {
		Singleton.Instance.cScore += addedScore;
		txtScore.text = Singleton.Instance.cScore + "";
	}

	public void showGameOverScreen() {
		panelGameOver.SetActive(true);

		// GetInt gives 0 when nothing has been saved, so any positive first score becomes a new
		// high score.
		int highScore = PlayerPrefs.GetInt(MyConstant.kStoreHighScore);
		int currentScore = Singleton.Instance.cScore; 

		// The integer overload excludes the upper bound, so the index stays inside the list.
		int randIndex = UnityEngine.Random.Range(0, pushTexts.Count);

		// Only a strictly greater score is saved; the message still prints the previous high
		// score.
		if (currentScore <= highScore) {
			txtHighScore.text = "High Score: " + highScore + "\nCurrent Score: " + currentScore + "\n\n" + pushTexts[randIndex];
		} else {
			PlayerPrefs.SetInt(MyConstant.kStoreHighScore, currentScore);
			PlayerPrefs.Save();
			txtHighScore.text = "High Score: " + highScore + "\nCurrent Score: " + currentScore + "\n\nCONGRATULATION !!!\nYOU GET NEW HIGH SCORE !";
		}
	}

	//MARK: CLICK EVENT HANDLER
	public void btnRestartClick() {
		// When CheckSetting is true, the panel stays open and no reset happens here.
		if (adManager.CheckSetting()) {
			adManager.showRewardedAds();
		} else {
			panelGameOver.SetActive(false);
			PrepareForNewPlay();
			ShowCountDownBeforePlay();
		}

	}
	public void btnMenuClick() {
		SceneManager.LoadScene("SceneMenu");
	}
}
