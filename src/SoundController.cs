/*
 * Keeps the last instance to wake in the public static Static. Each Play method puts its clip on
 * this object's AudioSource and starts it, replacing the clip that was there.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
    public static SoundController Static;

    public AudioClip ballUpSound, bulbBrokenSound, gameOverSound, addHPSound;

    // Use this for initialization
    void Awake () {
        Static = this;
    }

    public void PlayBallUp () {
        Play(ballUpSound);
    }
    public void PlayBulbBrokenSound () {
        Play(bulbBrokenSound);
    }
    public void PlayGameOver () {
        Play(gameOverSound);
    }
    public void PlayeAddHPSound () {
        Play(addHPSound);
    }

    void Play (AudioClip clip) {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = clip;
        source.Play();
    }
}
