/*
 * Slides two bars apart each frame at a speed chosen at random when enabled. Once a bar passes x =
 * ±5, it wraps 10 units back along its own x axis.
 */
using UnityEngine;

public class enemyMove : MonoBehaviour {
    private float moveSpeed;
    public float moveMinSpeed = 2;
    public float moveMaxSpeed = 5;

    public Transform moveLeftBar;
    public Transform moveRightBar;

    // Use this for initialization
    void OnEnable() {
        moveSpeed = Random.Range(moveMinSpeed,moveMaxSpeed);
    }
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Positions are read before this frame's move, so the wrap check uses last frame's x.
        float moveLeftX = moveLeftBar.transform.position.x;
        float moveRightX = moveRightBar.transform.position.x;

        moveLeftBar.transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
        moveRightBar.transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);

        // reset position
        if (moveLeftX < -5) {
            moveLeftBar.transform.Translate(10,0,0);
        }

        if (moveRightX > 5) {
            moveRightBar.transform.Translate(-10,0,0);
        }

    }
}
