using UnityEngine;

public class enemyRandomRotate : MonoBehaviour {

    private float rotateSpeed;
    public float rotateMinSpeed = 40;
    public float rotateMaxSpeed = 90;

    private bool rotateDirection; // true = increment, false decrease

	// Use this for initialization
	void Start () {
        // Speed and direction are rolled once and stay fixed for this object's lifetime.
        rotateSpeed = Random.Range(rotateMinSpeed, rotateMaxSpeed);
        // Coin flip for the spin direction.
        rotateDirection = Random.value > 0.5f;
    }
	
	// Update is called once per frame
	void Update () {
        if (rotateDirection) {
            transform.Rotate(Vector3.forward * Time.deltaTime * rotateSpeed);
        } else {
            transform.Rotate(Vector3.back * Time.deltaTime * rotateSpeed);
        }

    }
}
