/*
 * Logs the name of each collider that enters this object's trigger.
 */
using UnityEngine;

public class TriggerTest : MonoBehaviour 
{
	void OnTriggerEnter(Collider collider)
	{
		Debug.Log(collider.name);
	}
}
