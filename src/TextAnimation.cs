/*
 * Each time the object is enabled, it remembers its local position, waits downTime and slides down
 * to downPosition. It then waits leftTime and slides left to leftPosition at twice the rate.
 * Finally it snaps back to the start and deactivates itself, ready for the next enable.
 */
using UnityEngine;
using System.Collections;

public class TextAnimation : MonoBehaviour 
{
	Vector3 originalPosition;
	public Vector3 downPosition;
	public Vector3 leftPosition;
	public float speed   = 1f;
	public float downTime = 1f;
	public 	float leftTime = 3f;

	void OnEnable()
	{
		// The position is captured on every enable, so the final reset returns to where this run
		// began.
		originalPosition = transform.localPosition;
		StartCoroutine(PlayDownAnimation(downTime));
	}

	IEnumerator PlayDownAnimation(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		
		// The loop runs while the object is above the target height, so this phase is skipped if
		// it starts at or below downPosition.y.
		while (transform.localPosition.y > downPosition.y) {
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, downPosition, 10f * speed * Time.deltaTime);
			yield return null;
		}

		StartCoroutine(PlayLeftAnimation(leftTime));
	}

	IEnumerator PlayLeftAnimation(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
	
		while (transform.localPosition.x > leftPosition.x) {
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, leftPosition, 20f * speed * Time.deltaTime);
			yield return null;
		}

		transform.localPosition  = originalPosition;
		transform.gameObject.SetActive(false);
	}
}
