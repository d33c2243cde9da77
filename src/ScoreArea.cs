/*
 * A breakable target. When the ball enters its trigger it destroys itself, records whether the
 * session is over on levels below 3, spawns a shattered copy and pushes nearby rigidbodies outward
 * with an explosion force. On level 3 it also flags a time increase.
 */
using UnityEngine;

public class ScoreArea : MonoBehaviour 
{
	GameManager game;
	public Transform shatteredTransform;
	public float radius = 10.0f;
	public float power  = 20.0f;

	void Start()
	{
		game = GameObject.Find("_GameManager").GetComponent<GameManager>();
	}

	void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Ball") {
			// Destroy takes effect at the end of the frame, so the rest of this method still runs
			// and can read the object's position.
			Destroy(gameObject);

			if (RugbyKick.level < 3) {
				if (game.sessionCount == 10) {
					game.isSessionOver = true;
				}
				else {
					game.isSessionOver = false;
				}
			}

			Instantiate(shatteredTransform, transform.position, Quaternion.Euler(0f, 270f, 90f));
			Vector3 explosionPos = transform.position;
			Collider[] colliders = Physics.OverlapSphere(explosionPos , radius);
			foreach (Collider hit in colliders) {
				if (!hit) continue;
				
				if (hit.GetComponent<Rigidbody>())
				{
					// The final 3.0 is the upwards modifier, which lifts the push as if the
					// explosion came from below.
					hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0f);
				}
			}

			if (game && RugbyKick.level == 3) {
				game.isTimeIncrease = true;
			}
		}
	}
}
