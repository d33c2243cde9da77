/*
 * Runs one intro move. After 0.1 s the object slides toward targetPosition at one unit per second
 * and lowers its x angle by one degree per frame; when done, it removes only this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public Vector3 targetPosition;

    float speed = 1f;

    void Start()
    {
        StartCoroutine(MoveCamera(0.1f));
    }

    IEnumerator MoveCamera(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Tests the quaternion x component, not an angle; for a pure pitch, 0.1 is about 11.5
        // degrees.
        while (transform.localRotation.x > 0.1f)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, (speed * Time.deltaTime));
            Debug.Log(transform.localRotation.x);
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - speed, transform.localEulerAngles.y, transform.localEulerAngles.z);
            yield return null;
        }

        Destroy(this);
    }

}
