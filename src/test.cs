/*
 * Debug screen. An Instantiate button spawns the player prefab and plays its first animation, and
 * six more buttons play clips by index on the most recent instance.
 */
using UnityEngine;

public class test : MonoBehaviour 
{
	public Transform playerPrefab;
	public Transform player;

	void Start () {
	
	}

	void OnGUI()
	{
		// animation play example
		if (GUI.Button(new Rect(100f, 30f, 100f, 50f), "Instantiate")) {
			// Each press creates a new instance and only the latest is kept in player, so earlier
			// ones stay in the scene but are no longer driven.
			player = Instantiate(playerPrefab);
			PlayAnimation(0);
		}

		if (GUI.Button(new Rect(100f, 100f, 100f, 50f), "Animation1")) {
			// These buttons use player, so they need an Instantiate press first or a player
			// assigned in the inspector.
			PlayAnimation(0);
		}
		if (GUI.Button(new Rect(100f, 200f, 100f, 50f), "Animation2")) {
			PlayAnimation(1);
		}
		if (GUI.Button(new Rect(100f, 300f, 100f, 50f), "Animation3")) {
			PlayAnimation(2);	
		}

		if (GUI.Button(new Rect(250f, 100f, 100f, 50f), "Animation4")) {
			PlayAnimation(3);
		}
		if (GUI.Button(new Rect(250f, 200f, 100f, 50f), "Animation5")) {
			PlayAnimation(4);
		}
		if (GUI.Button(new Rect(250f, 300f, 100f, 50f), "Animation6")) {
			PlayAnimation(5);
		}
	}

	void PlayAnimation(int animationNo)
	{
		// Maps indexes 0 to 5 to clip names on the Animation component; any other index does
		// nothing.
		switch (animationNo) {
		// PutTheBallDown
		case 0:
			player.GetComponent<Animation>().Play("PutTheBallDown");
			break;

			// HandOnHelmet
		case 1:
			player.GetComponent<Animation>().Play("HandOnHelmet");
			break;

			// KickBall
		case 2:
			player.GetComponent<Animation>().Play("KickBall");
			break;

			// SecondCharacter
		case 3:
			player.GetComponent<Animation>().Play("SecondCharacter");
			break;

			// Hi5
		case 4:
			player.GetComponent<Animation>().Play("Hi5");
			break;

			// Fail
		case 5:
			player.GetComponent<Animation>().Play("Fail");
			break;
			
		default:
			break;
		}
	}
}
