/*
 * Spins a loading graphic for loadTime seconds while a parallel coroutine starts loading the scene
 * named by RugbyKick.loadScene half a second before the end, with activation held back. When the
 * spin time is over, the loaded scene is allowed to activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour 
{
	float loadingTimer;
	public Transform loadingTexture;
	AsyncOperation async;
	float loadingSpeed    = 2f;
	float loadTime        = 3f;

	void Start()
	{
		loadingTimer      = 0f;
		StartCoroutine(StartLoading());
	}

	IEnumerator StartLoading()
	{
		StartCoroutine(LoadLevel(loadTime - 0.5f));

		while (loadingTimer < loadTime) {
			loadingTimer += Time.deltaTime;
			// With loadingSpeed 2 this turns the graphic 180 degrees per second about the z axis.
			loadingTexture.Rotate(-Vector3.forward * 90f * loadingSpeed * Time.deltaTime);
			yield return null;
		}

		if (async != null) {
			async.allowSceneActivation = true;
		}
	}

	IEnumerator LoadLevel(float time)
	{
		yield return new WaitForSeconds(time);
		async = SceneManager.LoadSceneAsync(RugbyKick.loadScene);
		async.allowSceneActivation = false;
		yield return async;
	}
}
