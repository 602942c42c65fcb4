/*
 * Each frame, puts cube at this object's position mirrored across plain's height, with the
 * rotation's x and z components negated.
 */
using UnityEngine;

public class Cube : MonoBehaviour
{
    public Transform cube;
    public Transform plain;

    void Start ()
    {
    }
    // Update is called once per frame
    void Update () {
        cube.position = new Vector3(transform.position.x, transform.position.y - (transform.position.y - plain.transform.position.y) * 2, transform.position.z);
        cube.rotation = new Quaternion(-transform.rotation.x, transform.rotation.y, -transform.rotation.z, transform.rotation.w);
    }
}
