/*
 * Drives this object's scale from curve, sampled at a time rising by speed per second and
 * restarting past 1.
 */
using UnityEngine;

public class curveScale : MonoBehaviour
{
    public AnimationCurve curve;
    public float speed;

    private float increment;

    private Transform thisTransform;

    // Use this for initialization
    void Start()
    {
        thisTransform = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        increment += speed * Time.deltaTime;
        float scale = curve.Evaluate(increment);
        // Z scale is set to 0, so only X and Y follow the curve.
        thisTransform.localScale = new Vector3(scale, scale, 0);

        if (increment > 1)
        {
            increment = 0;
        }
    }
}
