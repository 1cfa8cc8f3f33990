using UnityEngine;

/// <summary>
/// Handles scrolling the camera to follow the hero.
/// </summary>
public class CameraManager : MonoBehaviour {

    public GameObject platformClear;

    private BaseHero hero;
    private float heroStartY = 4.66f;
    private float screenUpdateRange = 3.0f;

    // Use this for initialization
    void Start () {
        hero = FindObjectOfType<BaseHero>();
    }

    // Update is called once per frame
    void Update () {
        // The camera only rises, staying 3 units above the hero; a falling hero leaves it still.
        if (this.transform.position.y - hero.transform.position.y < screenUpdateRange) {
            this.transform.position = new Vector3(0, hero.transform.position.y + screenUpdateRange, -10);
        }

        // The clear area trails 6.05 below the camera.
        platformClear.transform.position = new Vector3(0, transform.position.y - 6.05f, 0);
    }

}
