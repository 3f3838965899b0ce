/*
 * Tilts the object about z by writing the device's sideways acceleration, clamped to ±0.12, into
 * the rotation's z component. It only does this while the current z is within that range. A
 * reading of exactly 0 puts z back to the value it had at Start.
 */
using UnityEngine;

public class TiltAround : MonoBehaviour
{
    private Quaternion localRotation;
    public float speed = 1.0f;

    // Use this for initialization
    private void Start()
    {
        localRotation = transform.rotation;
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.acceleration.x > 0 || Input.acceleration.x < 0)
        {
            if (transform.rotation.z >= -0.12f && transform.rotation.z <= 0.12f)
            {
                localRotation.z = Mathf.Clamp(Input.acceleration.x, -0.12f, 0.12f);
            }
        }
        if (Input.acceleration.x == 0)
            localRotation.z = 0;
        transform.rotation = localRotation;
    }
}
