/*
 * Enlarges the object by ScaleRation on start, then eases it back to its original scale each
 * frame.
 */
using UnityEngine;

public class lerpScaleStamping : MonoBehaviour {
    private Transform thisTransform;
    private Vector3 originalScale;
    private float increment;

    [Range(1,5)]
    public float ScaleRation =3;
    [Range(0, 2)]
    public float scaleSpeed = 3;

    // Use this for initialization
    void Start () {
        this.thisTransform = GetComponent<Transform>();
        originalScale = thisTransform.localScale;
        thisTransform.localScale = thisTransform.localScale * ScaleRation;
    }
	
	// Update is called once per frame
	void Update () {
        // The factor grows by scaleSpeed per second; once it reaches 1 the scale lands exactly on
        // the original.
        thisTransform.localScale = Vector3.Lerp(thisTransform.localScale, originalScale, increment);
        increment += scaleSpeed * Time.deltaTime;
    }
}
