using UnityEngine;

public class takeScreenShot : MonoBehaviour {
    string resolution;
    // down here is quick tool to take screen shot of screen
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.G))
        {
            Screen.SetResolution(640, 1136, false);
            resolution = "" + Screen.width + "X" + Screen.height;
            // File name example: ScreenShot-640X1136-0.png.
            ScreenCapture.CaptureScreenshot("ScreenShot" + "-" + resolution + "-" + PlayerPrefs.GetInt("number", 0) + ".png");
            // The counter is stored in PlayerPrefs, so file names stay unique across sessions.
            PlayerPrefs.SetInt("number", PlayerPrefs.GetInt("number", 0) + 1);
        }
	}
}
