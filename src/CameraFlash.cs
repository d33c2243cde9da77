/*
 * Each time the object is enabled, this waits a tenth of a second and then grows its x and y scale
 * by scaleSpeed per frame until x reaches targetScale. It then hides the mesh, disables itself and
 * zeroes the scale. On the first enable, the wait also lets Start assign the renderer before it is
 * used.
 */
using UnityEngine;
using System.Collections;

public class CameraFlash : MonoBehaviour 
{
	private MeshRenderer 		 _meshrender;
	public float 				 targetScale = 3f;
	public float 				 scaleSpeed  = 0.5f;

	void Start() {
		_meshrender = GetComponent<MeshRenderer>();
	}

	void OnEnable() {
		StartCoroutine(FlashCamera(0.1f));
	}

	IEnumerator FlashCamera(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		while (transform.localScale.x < targetScale) {
			transform.localScale = new Vector3(transform.localScale.x + scaleSpeed, transform.localScale.y + scaleSpeed, transform.localScale.z);
			yield return null;
		}

		_meshrender.enabled   = false;
		enabled 			  = false;
		transform.localScale  = Vector3.zero;
	}
}
