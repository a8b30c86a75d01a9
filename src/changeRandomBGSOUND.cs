/*
 * Plays one clip chosen at random from bgMusics on this object's AudioSource when it starts.
 */
using UnityEngine;

public class changeRandomBGSOUND : MonoBehaviour
{

    public AudioClip[] bgMusics;

    // Use this for initialization
    void Start()
    {
        GetComponent<AudioSource>().clip = bgMusics[Random.Range(0, bgMusics.Length)];
        GetComponent<AudioSource>().Play();
    }

}
