/*
 * Each frame, puts cube at this object's position mirrored across plane's height, with the inverse
 * rotation.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    public Transform cube;
    public Transform plane;

  
	// Update is called once per frame
	void Update () {
        cube.position = new Vector3(transform.position.x, transform.position.y-(transform.position.y- plane.transform.position.y)*2, transform.position.z);
        cube.rotation = Quaternion.Inverse(transform.rotation);

    }
}
