using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
    public Text textScore;

    private int score;

    void OnEnable () {
        playerController.IncreaseScore += OnIncreaseScore;
    }
    void OnDisable () {
        playerController.IncreaseScore -= OnIncreaseScore;
    }

    void OnIncreaseScore (object sender, System.EventArgs e) {
        score++;
        textScore.text = score.ToString();
    }

    // The HP item just taken is destroyed so it can't be taken twice.
    public void DestoryItemHP () {
        Destroy(GameObject.FindWithTag("ItemHP"));
    }
}
