/*
 * Zooms and moves the attached camera. MoveCamera starts a coroutine that narrows the field of
 * view to 45 while moving forward and pitching toward a point. StopMoveCamera resets the view to
 * 60 and cancels that coroutine through the stored enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour
{

	IEnumerator moveThisCamera;

	public void StopMoveCamera ()
	{
		transform.GetComponent<Camera>().fieldOfView = 60f;
		// Stops the very enumerator MoveCamera started; none runs before the first kick.
		if (moveThisCamera != null)
			StopCoroutine (moveThisCamera);
	}

	public void MoveCamera (float moveZ, float rotateX, float cameraSpeed)
	{
		moveThisCamera = MoveThisCamera (0.2f, moveZ, rotateX, cameraSpeed);
		StartCoroutine (moveThisCamera);
	}

	IEnumerator MoveThisCamera (float waitTime, float moveZ, float rotateX, float cameraSpeed)
	{
		yield return new WaitForSeconds (waitTime);

		// The field of view drops by moveZ degrees per second, so moveZ 30 goes from 60 to 45 in
		// 0.5 s; moveZ must be positive for the loop to end.
		while (transform.GetComponent<Camera>().fieldOfView > 45f) {
			transform.GetComponent<Camera>().fieldOfView -= (moveZ * Time.deltaTime);

			transform.Translate (Vector3.forward * cameraSpeed * Time.deltaTime);
			Vector3 targetDirection = new Vector3 (rotateX, 0f, 0f) - transform.localPosition;
			Vector3 rotation = Quaternion.LookRotation (targetDirection).eulerAngles;
			// Keeps the current yaw and zeroes the roll, so only the pitch follows the target.
			rotation.y = transform.localEulerAngles.y;
			rotation.z = 0;
			transform.localEulerAngles = rotation;
			yield return null;
		}
	}
}
