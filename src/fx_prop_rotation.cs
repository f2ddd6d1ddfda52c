/*
 * Turns its object 5 degrees around z on every physics step.
 */
using UnityEngine;

public class fx_prop_rotation : MonoBehaviour
{
    void FixedUpdate()
    {
        transform.Rotate(new Vector3(0, 0, 5));
    }
}
