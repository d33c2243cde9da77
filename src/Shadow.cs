/*
 * Each frame, pins the shadow to y -1.9 and a z 0.89 less than its parent's, keeping its x.
 */
using UnityEngine;

public class Shadow : MonoBehaviour 
{
	void Update()
	{
		transform.position = new Vector3(transform.position.x, -1.9f, transform.parent.position.z - 0.89f);
	}
}
