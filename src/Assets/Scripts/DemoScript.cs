/*
 * Demonstrates ScreenshotManager through an immediate-mode GUI. One button saves a screenshot.
 * Another encodes the assigned texture to PNG and saves those bytes. Handlers are subscribed to
 * the manager's finished events at start and removed on destroy. Each event sets a flag that makes
 * the GUI show a success label. While the screenshot is taken, a coroutine hides the buttons until
 * the end of that frame.
 */
using UnityEngine;
using System.Collections;

public class DemoScript : MonoBehaviour {

    public Texture2D texture;

    bool savedScreenshot = false;
    bool savedExistingImage = false;
    bool hideGUI = false;

    // Use this for initialization
    void Start ()
    {
        ScreenshotManager.ScreenshotFinishedSaving += ScreenshotSaved;
        ScreenshotManager.ImageFinishedSaving += ImageAssetSaved;
    }

    void OnDestroy()
    {
        // Removing the handlers stops ScreenshotManager from calling into this component after it
        // is destroyed.
        ScreenshotManager.ScreenshotFinishedSaving -= ScreenshotSaved;
        ScreenshotManager.ImageFinishedSaving -= ImageAssetSaved;
    }

    void OnGUI()
    {
        GUILayout.Label("Example scene showing: \n1. how to save a screenshot\n2. how to save an image from your assets");

        // The header label is drawn before this check, so it stays visible while the buttons are
        // hidden.
        if(hideGUI) return;

        if(GUILayout.Button("Take Screenshot", GUILayout.Width(200f), GUILayout.Height(80f)))
        {
            StartCoroutine(ScreenshotManager.Save("MyScreenshot", "ScreenshotApp", true));
            StartCoroutine(HideGUI());
        }

        if(savedScreenshot)
            GUILayout.Label("Screenshot was successfully saved");

        GUILayout.Space(40f);

        GUILayout.Label(texture);

        if(GUILayout.Button("Save " + texture.name, GUILayout.Width(200f), GUILayout.Height(80f)))
        {
            // The texture must be readable for EncodeToPNG to succeed.
            byte[] bytes = texture.EncodeToPNG();
            StartCoroutine(ScreenshotManager.SaveExisting(bytes, "MyImage", true));
        }

        if(savedExistingImage)
            GUILayout.Label(texture.name + " was successfully saved");
    }

    //hide the buttons for the frame the screenshot is taken
    IEnumerator HideGUI()
    {
        hideGUI = true;
        yield return new WaitForEndOfFrame();
        hideGUI = false;
    }

    void ScreenshotSaved(string path)
    {
        Debug.Log("screenshot finished saving to " + path);
        savedScreenshot = true;
    }

    void ImageAssetSaved(string path)
    {
        Debug.Log(texture.name + " finished saving to " + path);
        savedExistingImage = true;
    }
}
