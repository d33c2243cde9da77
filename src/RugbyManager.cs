/*
 * Declares empty Start and FixedUpdate, so the component does nothing.
 */
using UnityEngine;

public class RugbyManager : MonoBehaviour {
	void Start () {}

	void FixedUpdate () {}
}
