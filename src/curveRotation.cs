using UnityEngine;

public class curveRotation : MonoBehaviour {
    public AnimationCurve curve;
    public float speed;

    private float increment;

    private Transform thisTransform;

	// Use this for initialization
	void Start () {
        thisTransform = GetComponent<Transform>();
		
	}
	
	// Update is called once per frame
	void Update () {
        increment += speed * Time.deltaTime;
        // The curve value is used directly as the Z angle in degrees.
        thisTransform.rotation = Quaternion.Euler(0,0,curve.Evaluate(increment));

        // Curve time loops over 0 to 1; the value just past 1 is shown for one frame.
        if (increment > 1) {
            increment = 0;
        }
    }
}
