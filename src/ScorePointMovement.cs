/*
 * After a tenth of a second, moves the object back and forth every frame. It moves along x between
 * -posLimit and posLimit, or, if isX is off, along y between posLimit and posLimit plus 9.
 */
using UnityEngine;
using System.Collections;

public class ScorePointMovement : MonoBehaviour 
{
	public float speed;
	public float posLimit;
	public bool 			 isX, isY;

	void Start()
	{
		StartCoroutine(StartMovement(0.1f));
	}

	IEnumerator StartMovement(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		while (true) {
			if (isX) {
				transform.position = new Vector3 (MoveToAndFro(Time.time * speed, -posLimit, posLimit), transform.position.y, transform.position.z);
			}
			else if (isY) {
				transform.position = new Vector3 (transform.position.x, MoveToAndFro (Time.time * speed, posLimit, posLimit + 9f), transform.position.z);
			}
			yield return null;
		}
	}

	float MoveToAndFro(float speed, float min, float max)
	{
		// PingPong bounces between 0 and the range, and min shifts the result. With min -5, max 5
		// and t 12, it gives 8 - 5 = 3.
		return Mathf.PingPong (speed, max - min) + min;
	}
}
