/*
 * Each physics step, pushes the body up at an offset point with damping whenever that point lies
 * below waterLevel + floatHeight.
 */
using UnityEngine;

public class Floater : MonoBehaviour
{
    public float waterLevel;
    public float floatHeight;
    public Vector3 buoyancyCentreOffset;
    public float bounceDamp;

    void FixedUpdate()
    {
        Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);
        // Example: a point 0.5 above waterLevel with floatHeight 2 gives 1 - 0.25 = 0.75.
        float forcefactor = 1f - ((actionPoint.y - waterLevel) / floatHeight);

        if (forcefactor > 0f)
        {
            Vector3 uplift = -Physics.gravity * (forcefactor - GetComponent<Rigidbody>().velocity.y * bounceDamp);
            GetComponent<Rigidbody>().AddForceAtPosition(uplift, actionPoint);
        }
    }
}
