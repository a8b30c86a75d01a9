/*
 * Fades the logo in and keeps the screen awake. It loads scene 1 after two seconds, or earlier
 * while the left mouse button is down. Escape quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpalshScreen : MonoBehaviour {
    public GameObject logo;

    // Use this for initialization
    void Start () {
        Invoke("loadMenuLevel", 2);
        iTween.FadeTo(logo, 1, 1);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void loadMenuLevel()
    {
        SceneManager.LoadScene(1);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Mouse0)) loadMenuLevel();
        if (Input.GetKey(KeyCode.Escape)) Application.Quit();
    }
}
