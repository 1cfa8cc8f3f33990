// The engine's part that Unity's scene files play: builds SceneMenu and ScenePlay in code, wired as
// the scripts' public fields say. Art is blank placeholder sprites.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {

    /// <summary>
    /// Registers both builders, loads the named scene and runs its first frame.
    /// </summary>
    public static void Load(string sceneName) {
        // Both builders are registered on every call, so the game's scripts can later switch to
        // either scene by name through SceneManager.LoadScene.
        Engine.scenes["SceneMenu"] = BuildMenu;
        Engine.scenes["ScenePlay"] = BuildPlay;
        // LoadScene only marks the scene as pending; the Frame below builds it, sends Start to its
        // behaviours in the order they were added, then their first Update.
        SceneManager.LoadScene(sceneName);
        Engine.Frame();
    }

    private static void BuildMenu() {
        CreateCamera();
        GameObject panelMenu = new GameObject("PanelMenu");
        Text txtMenuTotalCoin = Create<Text>("TxtMenuTotalCoin", panelMenu);
        Button btnMenuRewaredAds = Create<Button>("BtnMenuRewardedAds", panelMenu);
        GameObject panelShop = new GameObject("PanelShop");
        Text txtShopTotalCoin = Create<Text>("TxtShopTotalCoin", panelShop);
        // The shop and special-deal panels start inactive, so their texts are not listed and
        // nothing under them starts or updates until a script activates them.
        panelShop.SetActive(false);
        GameObject panelSpecialDeal = new GameObject("PanelSpecialDeal");
        Text txtSpecialTotalCoin = Create<Text>("TxtSpecialTotalCoin", panelSpecialDeal);
        panelSpecialDeal.SetActive(false);

        HeroInMenu hero = CreateDrawn<HeroInMenu>("HeroInMenu");
        hero.heroAnim = Sprites("heroMenu", 4);
        Create<GoogleAdManager>("GoogleAdManager");

        SceneMenuManager manager = Create<SceneMenuManager>("SceneMenuManager");
        manager.panelMenu = panelMenu;
        manager.txtMenuTotalCoin = txtMenuTotalCoin;
        manager.btnMenuRewaredAds = btnMenuRewaredAds;
        manager.panelShop = panelShop;
        manager.txtShopTotalCoin = txtShopTotalCoin;
        manager.panelSpecialDeal = panelSpecialDeal;
        manager.txtSpecialTotalCoin = txtSpecialTotalCoin;
    }

    private static void BuildPlay() {
        GameObject camera = CreateCamera();
        GameObject platformClear = new GameObject("PlatformClear");
        platformClear.tag = "platformClear";
        platformClear.AddComponent<PlatformClear>();
        AddCollider(platformClear, 10, 0.5f);
        camera.AddComponent<CameraManager>().platformClear = platformClear;

        // Prefabs stay under an inactive holder; their copies come out active.
        GameObject prefabs = new GameObject("Prefabs");
        // Being inactive, the holder keeps its prefabs out of FindObjectsOfType and their
        // behaviours from starting; Instantiate copies a prefab as a root object with its own
        // active flag, which is true, so the copies run.
        prefabs.SetActive(false);
        Dart dart = CreateDrawn<Dart>("Dart", prefabs);
        dart.gameObject.tag = "dart";
        dart.animMove = Sprites("dart", 2);
        AddCollider(dart.gameObject, 0.3f, 0.3f);
        BaseEnemy enemy = CreateDrawn<BaseEnemy>("Enemy", prefabs);
        enemy.animThrows = Sprites("enemyThrow", 3);
        enemy.animDie = Sprites("enemyDie", 3);
        // The dart lies outside the enemy's hierarchy, so every enemy copy keeps pointing at this
        // same dart prefab.
        enemy.dartPrefab = dart.gameObject;
        // The effect is made a child of the enemy so that each Instantiate copy gets its own
        // effect, with attackedEffect remapped to it.
        enemy.attackedEffect = CreateDrawn<EnemyEffectAttack>("Effect", enemy.gameObject);
        enemy.attackedEffect.animEffect = Sprites("effect", 3);
        Platform platform = Create<Platform>("Platform", prefabs);
        AddCollider(platform.gameObject, 2.7f, 0.4f);

        ObjectPooling pool = Create<ObjectPooling>("ObjectPooling");
        pool.willGrow = true;
        pool.enemyPrefab = enemy.gameObject;
        pool.platformPrefab = platform.gameObject;
        // The hero's 0.6 by 0.8 box and PlatformClear's 10 by 0.5 box both sit at the origin, so
        // unless a Start moves one, the first frame finds |0| < (0.6 + 10) / 2 and |0| < (0.8 +
        // 0.5) / 2 and sends OnTriggerEnter2D to both.
        BaseHero hero = CreateDrawn<BaseHero>("Hero");
        hero.animIdle = Sprites("heroIdle", 2);
        hero.animAttack = Sprites("heroAttack", 2);
        AddCollider(hero.gameObject, 0.6f, 0.8f);

        GameObject bg = Create<BackgroundManager>("Background").gameObject;
        GameObject bg1 = Create<BackgroundManager>("Background1").gameObject;
        Text txtScore = Create<Text>("TxtScore");
        Text txtStart = Create<Text>("TxtStart");
        GameObject panelGameOver = new GameObject("PanelGameOver");
        Text txtHighScore = Create<Text>("TxtHighScore", panelGameOver);
        panelGameOver.SetActive(false);
        AdManager adManager = Create<AdManager>("AdManager");

        ScenePlayManager manager = Create<ScenePlayManager>("ScenePlayManager");
        manager.panelGameOver = panelGameOver;
        manager.txtScore = txtScore;
        manager.txtStart = txtStart;
        manager.txtHighScore = txtHighScore;
        manager.bg = bg;
        manager.bg1 = bg1;
        // The ad manager and the hero both reach the one play manager through these fields.
        adManager.scenePlay = manager;
        hero.sceneManager = manager;
    }

    /// <summary>
    /// Both scenes get the same camera, tagged MainCamera so Camera.main finds it, and placed at z
    /// -10.
    /// </summary>
    private static GameObject CreateCamera() {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>();
        return camera;
    }

    private static T Create<T>(string name, GameObject parent = null) where T : Component {
        GameObject go = new GameObject(name);
        // A null parent leaves a root object; setting a parent keeps the world position, which for
        // a new object is the origin.
        go.transform.parent = parent == null ? null : parent.transform;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// As Create, with the SpriteRenderer that the script draws with beside it.
    /// </summary>
    private static T CreateDrawn<T>(string name, GameObject parent = null) where T : Component {
        // Renderer and script share one GameObject, so the script's GetComponent<SpriteRenderer>()
        // finds the renderer.
        GameObject go = Create<SpriteRenderer>(name, parent).gameObject;
        return go.AddComponent<T>();
    }

    private static void AddCollider(GameObject go, float width, float height) {
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
    }

    /// <summary>
    /// Makes count blank sprites named by index: Sprites("dart", 2) gives dart0 and dart1.
    /// </summary>
    private static List<Sprite> Sprites(string name, int count) {
        List<Sprite> sprites = new List<Sprite>();
        for (int i = 0; i < count; i++) {
            Sprite sprite = new Sprite();
            sprite.name = name + i;
            sprites.Add(sprite);
        }
        return sprites;
    }
}
