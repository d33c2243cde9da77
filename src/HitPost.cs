/*
 * When the ball collides with this post, sets the ball's rigidbody drag to 1 and flags the shot as
 * hit.
 */
using UnityEngine;

public class HitPost : MonoBehaviour 
{
	public GameManager game;

	void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == "Ball") {
			collision.transform.GetComponent<Rigidbody>().drag = 1f;
			game.isHit = true;
		}
	}
}
