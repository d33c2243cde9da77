/*
 * When a ball-tagged collider enters this trigger, marks the shot as hit and reports a lost ball.
 */
using UnityEngine;

public class GoalMissed : MonoBehaviour 
{
	public GameManager game;

	void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Ball") {
			game.isHit   = true;
			game.GoalMissed(TextureState.BallLost);
		}
	}
}
