using UnityEngine;

/// <summary>
/// Has no logic; attaching it changes nothing at runtime.
/// </summary>
public class PlayButtonTween : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
