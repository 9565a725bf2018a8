/*
 * At start, sets this object's CanvasScaler to a fixed width-or-height match of 0.337. It also
 * holds a helper that computes the scale such settings produce.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCanvas : MonoBehaviour {
    CanvasScaler scaler = null;
    GameObject canvasGameObject = null;

	// Use this for initialization
	void Start () {
        scaler = transform.GetComponent<CanvasScaler>();
        float current_ratio = (float)Screen.width / scaler.referenceResolution.x;
        scaler.matchWidthOrHeight = 0.337f;
    }

    float GetScale(int width, int height /* real device */
        , Vector2 scalerReferenceResolution, float scalerMatchWidthOrHeight)
    {
        // Takes a weighted geometric mean of the width and height ratios. For example, a 1280x720
        // reference on a 2560x1440 screen gives 2^0.663 times 2^0.337, which is 2.
        return Mathf.Pow(width / scalerReferenceResolution.x, 1f - scalerMatchWidthOrHeight)
            * Mathf.Pow(height / scalerReferenceResolution.y, scalerMatchWidthOrHeight);
    }
}
