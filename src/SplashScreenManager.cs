/*
 * Logs the splash screen to analytics, waits three seconds, then loads scene index 1 in the
 * background.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScreenManager : MonoBehaviour {
    private AsyncOperation async = null;

    void Start () {
        StartCoroutine(StartLoading());
        TordeDorAnalytics.Instance.LogCurrentScreen("Splash Screen");
    }

    IEnumerator StartLoading() {
        yield return new WaitForSeconds(3);
        async = SceneManager.LoadSceneAsync(1);
        yield return async;
    }
}
