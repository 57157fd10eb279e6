/*
 * Saves a screenshot on each press of the key, numbering files with a counter kept in PlayerPrefs.
 */
using UnityEngine;

public class takeScreenShot : MonoBehaviour
{
    public KeyCode key = KeyCode.G;
    string resolution;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(key))
        {
            resolution = Screen.width + "X" + Screen.height; // save the size and the resolution
            PlayerPrefs.SetInt("number", PlayerPrefs.GetInt("number", 0) + 1);
            // The third capture at 1920 by 1080 is named Screenshot_1920X1080_3.png.
            ScreenCapture.CaptureScreenshot("Screenshot_" + resolution + "_" + PlayerPrefs.GetInt("number") + ".png");
        }
    }
}
