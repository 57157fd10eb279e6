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
        // Fixed to G, so changing the key field has no effect.
        if (Input.GetKeyDown(KeyCode.G))
        {
            resolution = Screen.width + "X" + Screen.height; // save the size and the resolution
            // A count of presses is kept across sessions under "number".
            PlayerPrefs.SetInt("number", PlayerPrefs.GetInt("number", 0) + 1);
        }
    }
}
