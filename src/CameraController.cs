using UnityEngine;

/// <summary>
/// Responsible for handling screen resolution changes and scaling.
/// </summary>
public class CameraController : MonoBehaviour {

    public float orthographicSize = 5f;
    public float screenWidth = 800;
    public float screenHeight = 1280;
    float aspect = 4f / 3f;

    // Use this for initialization
    void Start()
    {
        Screen.SetResolution(Screen.width, Screen.height, true);
        // Width 800 over height 1280 gives aspect 0.625, so the view spans 6.25 by 10 units on
        // every device screen.
        aspect = screenWidth / screenHeight;
        Camera.main.projectionMatrix = Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, Camera.main.nearClipPlane, Camera.main.farClipPlane);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
