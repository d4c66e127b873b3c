/*
 * Spins its object every frame by rotatespeed degrees around the chosen axis.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {

    public enum RotateAxis {y,x}
    public RotateAxis rotateAxis = RotateAxis.y;

    private float time1;
    public float rotatespeed;

    // Use this for initialization
    void Start () {
        
	
	}

    // Update is called once per frame
    void Update () {
        time1 += Time.deltaTime;

        if (rotateAxis == RotateAxis.y)
        {
            // The turn is applied per frame and not scaled by deltaTime, so spin speed follows the
            // frame rate.
            transform.Rotate(0, rotatespeed, 0);
        }
        if (rotateAxis == RotateAxis.x)
        {
            transform.Rotate(rotatespeed, 0 , 0);
        }
    }
}
