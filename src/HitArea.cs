/*
 * When a ball enters this trigger, flags the shot as hit. On level 1 it shows the NotBad text if
 * the player has a current score point; on any other level it reports a miss.
 */
using UnityEngine;

public class HitArea : MonoBehaviour 
{
	public GameManager game;
	public PlayerManager player;
	public TextManager textManager;
	public Transform hitObject;

	void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Ball") {
			game.isHit   = true;

			if (RugbyKick.level == 1) {
				if (player.currentScorePoint != null) {	
					textManager.PlayTextAnimation(TextureState.NotBad);
				}
			}
			else {
				game.GoalMissed(TextureState.Missed);
			}		
		}
	}
}
