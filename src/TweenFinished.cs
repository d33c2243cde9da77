/*
 * Declares empty Start and Update handlers, so attaching it has no effect.
 */
using UnityEngine;

public class TweenFinished : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		
	}
}
