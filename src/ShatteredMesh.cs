/*
 * Removes the spawned shattered object three seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class ShatteredMesh : MonoBehaviour 
{
	void Start()
	{
		StartCoroutine(DestroyThis(3f));
	}

	IEnumerator DestroyThis(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);

		Destroy(gameObject);
	}
}
