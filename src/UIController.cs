/*
 * Opens and closes the start, reborn and game-over panels. While enabled, it listens to
 * playerController's static PlayerDead event, which shows the game-over panel. OnButtonClicks maps
 * a button name to an action: RebornYes shows an ad before reviving, and Restart reloads the
 * active build index. Any other name does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour {
    public playerController player;

    public GameObject PanelStart, PanelReborn, PanelGameOver;

    void OnEnable () {
        playerController.PlayerDead += OnPlayerDead;
    }
    /// <summary>
    /// The event is static, so without this unsubscription a disabled or destroyed controller would
    /// still be called.
    /// </summary>
    void OnDisable () {
        playerController.PlayerDead -= OnPlayerDead;
    }

    // reveal restart button
    void OnPlayerDead (object sender, System.EventArgs e) {
        PanelGameOver.SetActive(true);
    }

    public void OnPlayerWaitForReborn () {
        PanelReborn.SetActive(true);
    }

    // Buttons call this with their name.
    public void OnButtonClicks (string button) {
        switch (button) {
            case "Play":
                PanelStart.SetActive(false);
                playerController.currentState = playerController.playerStates.alive;
                break;
            case "RebornYes":
                PanelReborn.SetActive(false);
                Ads.AdsManger.ShowAd();
                player.Reborn();
                break;
            case "RebornNo":
                PanelReborn.SetActive(false);
                player.CancelReborn();
                break;
            case "Restart":
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                break;
        }
    }
}
