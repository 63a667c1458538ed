/*
 * Switches the child Canvas to screen-space-camera rendering through the main camera, then
 * destroys the fpsText object so no frame rate shows.
 */
using UnityEngine;

public class fps : MonoBehaviour {
    float deltaTime = 0.0f;
    GameObject fpsTextGO;

    // Use this for initialization
    void Start() {
        // transform.Find searches only direct children; with no child named Canvas, reading
        // .gameObject throws.
        GameObject canvasGO = transform.Find("Canvas").gameObject;
        Canvas canvasObject = canvasGO.GetComponent<Canvas>();
        Camera camera1 = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        if (canvasObject != null) {
            canvasObject.renderMode = RenderMode.ScreenSpaceCamera;
            canvasObject.worldCamera = camera1;
        }
        fpsTextGO = GameObject.Find("fpsText");
        Destroy(fpsTextGO);
    }

    // Update is called once per frame
    void Update() {
        
    }
}
