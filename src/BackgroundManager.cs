using UnityEngine;

public class BackgroundManager : MonoBehaviour {

    private Camera mainCam;

    // Use this for initialization
    void Start () {
        mainCam = Camera.main;
    }

    // Update is called once per frame
    void Update () {
        if (mainCam.transform.position.y - transform.position.y > 16) {
            // Jumps up 40 units (16 × 2.5) once the camera is more than 16 above.
            transform.position = new Vector3(0, transform.position.y + 16 * 2.5f, 0);
        }
    }
}
