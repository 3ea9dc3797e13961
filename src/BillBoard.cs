/*
 * Each frame, turns this object to face the main camera around its vertical axis only, so it never
 * tilts up or down.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    public Camera cameraToLookAt;
    Vector3 v = Vector3.zero;

    void Start()
    {
        cameraToLookAt = Camera.main;
    }

    void Update()
    {
        // Cancels the height difference: the LookAt target becomes the camera's X and Z at this
        // object's own height.
        v.y = cameraToLookAt.transform.position.y - transform.position.y;
        v.z = v.x = 0.0f;
        transform.LookAt(cameraToLookAt.transform.position - v);
    }
}
