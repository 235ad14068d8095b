using UnityEngine;

/// <summary>
/// Sits on the gun shop's camera and circles the gun on show, which _UIManager hands in as
/// OriginTransform.
/// </summary>
public class RotateCamera : MonoBehaviour
{
    public Transform OriginTransform;
    public float speed = 20f;

    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(OriginTransform.position, Vector3.up, speed * Time.deltaTime);
    }
}
