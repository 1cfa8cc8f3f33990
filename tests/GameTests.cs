/*
 * These xUnit tests drive the game's Unity scenes through a host: `Scenes` loads a scene, `Engine`
 * advances frames or seconds, presses keys, taps and invokes named button handlers, and each test
 * then checks UI text, enemy and hero state, `PlayerPrefs` and ad counters. Tests share static
 * state (`PlayerPrefs`, `Singleton.Instance`, `Advertisement.showResult`, `BannerView.shown`), so
 * the assembly attribute makes them run one after another. Most play tests start with `PlayToGo`,
 * act through `Strike`, and end a run with `Lose`.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes the host builds, frame by frame, as a player would.
/// </summary>
public class GameTests {

    /// <summary>
    /// xUnit creates a new instance for each test, so this runs before every test: it clears saved
    /// coins and high score and sets the ad result back to Finished, so one test's leftovers cannot
    /// change another's result.
    /// </summary>
    public GameTests() {
        PlayerPrefs.DeleteAll();
        Advertisement.showResult = ShowResult.Finished;
    }

    private static T Find<T>() where T : Object {
        return Object.FindObjectOfType<T>();
    }

    private static BaseEnemy Front() {
        return Singleton.Instance.currentFirstEnemy();
    }

    private static void Strike(bool rightSide) {
        // `rightSide` true presses the key on the front enemy's side, for example A when its
        // `fingerState` is LEFT; false presses the opposite key. `Front()` must return an enemy,
        // or this throws.
        Engine.Press((Front().fingerState == Singleton.FingerState.LEFT) == rightSide ? KeyCode.A : KeyCode.D);
    }

    /// <summary>
    /// Loads ScenePlay and waits past the countdown's GO!.
    /// </summary>
    private static ScenePlayManager PlayToGo() {
        Scenes.Load("ScenePlay");
        // The same 2.6 seconds is waited after each restart further down, because restart shows
        // the countdown again.
        Engine.Run(2.6f);
        return Find<ScenePlayManager>();
    }

    /// <summary>
    /// A wrong tap, then time for the dart to reach the hero.
    /// </summary>
    private static void Lose() {
        Strike(false);
        // Two seconds matches the wait after which the wrong-side test finds the hero dead and the
        // dart gone.
        Engine.Run(2);
    }

    private static ScenePlayManager PlayAndLose() {
        ScenePlayManager play = PlayToGo();
        Lose();
        return play;
    }

    [Fact]
    public void MenuOpensWithAnimatedHeroAndSavedCoins() {
        PlayerPrefs.SetInt(MyConstant.kStoreTotalCoin, 25);
        Scenes.Load("SceneMenu");
        SceneMenuManager menu = Find<SceneMenuManager>();
        // All three coin labels must show the saved total, with no play needed to fill them.
        Assert.Equal(new[] { "25", "25", "25" }, new[] { menu.txtMenuTotalCoin.text, menu.txtShopTotalCoin.text, menu.txtSpecialTotalCoin.text });
        SpriteRenderer hero = Find<HeroInMenu>().GetComponent<SpriteRenderer>();
        // Two samples a quarter second apart must show different sprites, so the menu hero's
        // frames change within that time.
        Engine.Run(0.25f);
        Sprite shown = hero.sprite;
        Engine.Run(0.25f);
        Assert.NotNull(shown);
        Assert.NotEqual(shown, hero.sprite);
    }

    [Fact]
    public void TapToPlayLoadsScenePlay() {
        Scenes.Load("SceneMenu");
        Engine.Click("onMenuBtnTapToPlayClick");
        Assert.Equal("ScenePlay", Engine.sceneName);
        Assert.NotNull(Find<ScenePlayManager>());
    }

    [Fact]
    public void ShopAndSpecialDealPanelsOpenAndClose() {
        Scenes.Load("SceneMenu");
        SceneMenuManager menu = Find<SceneMenuManager>();
        Engine.Click("onMenuBtnChangePlayerClick");
        Assert.True(menu.panelShop.activeSelf);
        Engine.Click("onShopBtnBackClick");
        Assert.False(menu.panelShop.activeSelf);
        Engine.Click("onMenuBtnPromotionClick");
        Assert.True(menu.panelSpecialDeal.activeSelf);
        Engine.Click("onSpecialBtnBackClick");
        Assert.False(menu.panelSpecialDeal.activeSelf);
    }

    [Fact]
    public void CountdownShowsThreeTwoOneGoThenHides() {
        Scenes.Load("ScenePlay");
        ScenePlayManager play = Find<ScenePlayManager>();
        // Input before GO! is ignored: the score stays "0" and the enemy stays IDLE.
        Strike(true);
        Strike(false);
        Assert.Equal("0", play.txtScore.text);
        Assert.Equal(BaseEnemy.EnemyState.IDLE, Front().pState);
        List<string> shown = new List<string> { play.txtStart.text };
        // At most 240 frames are stepped, and the loop stops as soon as the countdown label is
        // hidden. Each label change is recorded once, and only the change to GO! may coincide with
        // the enemy entering PREPARE.
        for (int i = 0; i < 240 && play.txtStart.gameObject.activeSelf; i++) {
            Engine.Frame();
            if (play.txtStart.text != shown.Last()) {
                shown.Add(play.txtStart.text);
                Assert.Equal(play.txtStart.text == "GO!", Front().pState == BaseEnemy.EnemyState.PREPARE);
            }
        }
        Assert.Equal(new[] { "3", "2", "1", "GO!" }, shown);
        Assert.False(play.txtStart.gameObject.activeSelf);
    }

    [Fact]
    public void StrikeOnTheEnemysSideScoresAndMovesTheHero() {
        ScenePlayManager play = PlayToGo();
        BaseHero hero = Find<BaseHero>();
        BaseEnemy front = Front();
        Strike(true);
        Engine.Run(0.3f);
        Assert.Equal(BaseEnemy.EnemyState.DIE, front.pState);
        Assert.Equal("1", play.txtScore.text);
        // The hero starts below -4.6 on y, so a higher value shows that the hit moved it up.
        Assert.True(hero.transform.position.y > -4.6f);
        BaseEnemy next = Front();
        // A tap at x 100 hits the left side and 700 the right. The score is checked with no frames
        // run, so the tap is handled at once.
        Engine.Tap(next.fingerState == Singleton.FingerState.LEFT ? 100 : 700);
        Assert.Equal("2", play.txtScore.text);
        Assert.Equal(BaseEnemy.EnemyState.DIE, next.pState);
    }

    [Fact]
    public void WrongSideMakesTheEnemyThrowAndEndsTheRun() {
        ScenePlayManager play = PlayToGo();
        // A wrong key makes the enemy THROW and spawn a `Dart`. Two seconds later the hero is
        // dead, game over is shown and the dart is destroyed.
        Strike(false);
        Assert.Equal(BaseEnemy.EnemyState.THROW, Front().pState);
        Assert.NotNull(Find<Dart>());
        Engine.Run(2);
        Assert.True(Find<BaseHero>().isDie());
        Assert.True(play.panelGameOver.activeSelf);
        Assert.Null(Find<Dart>());
    }

    [Fact]
    public void WaitingLetsTheEnemyFinishItsThrow() {
        ScenePlayManager play = PlayToGo();
        // With no input at all, the enemy throws on its own within four seconds.
        Engine.Run(4);
        Assert.True(Find<BaseHero>().isDie());
        Assert.True(play.panelGameOver.activeSelf);
    }

    [Fact]
    public void ClimbingRecyclesRowsAndBackgrounds() {
        ScenePlayManager play = PlayToGo();
        // At most 200 strikes, stopping once the camera reaches y 21.5. By then the pool has moved
        // past its sixth row, some enemy sits above 8.889, and both backgrounds have been moved to
        // 45 and 25, checked to three decimal places.
        for (int i = 0; i < 200 && Camera.main.transform.position.y < 21.5f; i++) {
            Strike(true);
            Engine.Run(0.1f);
        }
        Assert.False(Find<BaseHero>().isDie());
        Assert.True(Find<ObjectPooling>().platformIndex > 6);
        Assert.Contains(Singleton.Instance.listEnemy, e => e.transform.position.y > 7.9f + 0.889f + 0.1f);
        Assert.Equal(45f, play.bg.transform.position.y, 3);
        Assert.Equal(25f, play.bg1.transform.position.y, 3);
    }

    [Fact]
    public void GameOverSavesOnlyANewHighScore() {
        ScenePlayManager play = PlayToGo();
        // One hit beats the cleared high score of 0, so the first game over congratulates and
        // saves 1.
        Strike(true);
        Engine.Run(0.1f);
        Lose();
        Assert.Contains("CONGRATULATION", play.txtHighScore.text);
        Assert.Equal(1, PlayerPrefs.GetInt(MyConstant.kStoreHighScore));

        Engine.Click("btnRestartClick");
        Engine.Run(2.6f);
        Strike(true);
        Engine.Run(0.1f);
        Lose();
        // The second run also scores 1, which only ties the record, so there is no congratulation,
        // and more text must follow the two score lines.
        Assert.StartsWith("High Score: 1\nCurrent Score: 1\n\n", play.txtHighScore.text);
        Assert.DoesNotContain("CONGRATULATION", play.txtHighScore.text);
        Assert.True(play.txtHighScore.text.Length > "High Score: 1\nCurrent Score: 1\n\n".Length);
    }

    [Fact]
    public void RestartStartsANewRoundAfterAnOccasionalVideo() {
        ScenePlayManager play = PlayAndLose();
        Engine.Click("btnRestartClick");
        Assert.False(play.panelGameOver.activeSelf);
        Assert.Equal("0", play.txtScore.text);
        Assert.Equal("3", play.txtStart.text);
        Assert.False(Find<BaseHero>().isDie());

        Engine.Run(2.6f);
        Lose();
        // At the first ad threshold, restart plays a video with the default Finished result, and
        // the count ends at 1.
        Singleton.Instance.passCountRewardedVideo = MyConstant.cStoreRewardedAdsShowTimeFirst;
        Engine.Click("btnRestartClick");
        Assert.Equal(1, Singleton.Instance.passCountRewardedVideo);
        Assert.False(play.panelGameOver.activeSelf);
        Assert.Equal("3", play.txtStart.text);
    }

    [Fact]
    public void MenuButtonReturnsToSceneMenu() {
        // Opening the menu first puts up a banner, so the later count shows how many banners
        // remain after the menu is loaded again.
        Scenes.Load("SceneMenu");
        PlayAndLose();
        Engine.Click("btnMenuClick");
        Assert.Equal("SceneMenu", Engine.sceneName);
        Assert.NotNull(Find<SceneMenuManager>());
        Assert.Null(Find<ScenePlayManager>());
        // The first menu's banner went with its scene.
        Assert.Single(BannerView.shown);
    }

    [Fact]
    public void PauseSavesTheVideoCountForTheNextLoad() {
        Scenes.Load("ScenePlay");
        // `Pause` stores the count. Clearing it in memory and reloading the scene must bring back
        // the stored 3.
        Singleton.Instance.passCountRewardedVideo = 3;
        Engine.Pause();
        Singleton.Instance.passCountRewardedVideo = 0;
        Scenes.Load("ScenePlay");
        Assert.Equal(3, Singleton.Instance.passCountRewardedVideo);
    }

    [Fact]
    public void RewardedVideoThresholdsAndResults() {
        Scenes.Load("ScenePlay");
        AdManager ads = Find<AdManager>();
        Singleton.Instance.passCountRewardedVideo = 0;
        // Starting from a count of 0, eight calls must return true only on the fifth, seventh and
        // eighth calls.
        bool[] checks = Enumerable.Range(0, 8).Select(i => ads.CheckSetting()).ToArray();
        Assert.Equal(new[] { false, false, false, false, true, false, true, true }, checks);
        foreach (ShowResult result in new[] { ShowResult.Finished, ShowResult.Skipped, ShowResult.Failed }) {
            Advertisement.showResult = result;
            // Each result starts from 2: Finished and Skipped leave 1, and Failed leaves 3.
            Singleton.Instance.passCountRewardedVideo = 2;
            ads.showRewardedAds();
            // The restart after the video counts one more play.
            Assert.Equal(result == ShowResult.Failed ? 3 : 1, Singleton.Instance.passCountRewardedVideo);
        }
    }

    [Fact]
    public void EnemyHpRollsAndTwoHpEnemiesStayInFront() {
        // At `startIndexHaveEnemy2HP` itself the roll is 1. One index later,
        // `startIndexHaveEnemy2HP` random rolls must stay within 1 to 2 and include at least one
        // 2.
        Assert.Equal(1, RandomHelper.Instance.RandomEnemyHpByIndex(MyConstant.startIndexHaveEnemy2HP));
        int[] rolls = Enumerable.Range(0, MyConstant.startIndexHaveEnemy2HP).Select(i => RandomHelper.Instance.RandomEnemyHpByIndex(MyConstant.startIndexHaveEnemy2HP + 1)).ToArray();
        Assert.Contains(2, rolls);
        Assert.All(rolls, hp => Assert.InRange(hp, 1, 2));

        PlayToGo();
        BaseEnemy front = Front();
        SpriteRenderer look = front.GetComponent<SpriteRenderer>();
        // Forcing 2 HP and recoloring gives the 2-HP tint. One hit must leave the same enemy in
        // front with 1 HP, drawn white again.
        front.enemyHP = 2;
        front.SetColorByEnemyHP();
        Assert.Equal(MyConstant.enemy2HPcolor, look.color);
        Strike(true);
        Assert.Same(front, Front());
        Assert.Equal(1, front.enemyHP);
        Assert.Equal(Color.white, look.color);
    }
}
