/*
 * Loads scene index 1 when this object is clicked, through its click listener.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

    void Start()
    {
        UIEventListener.Get(gameObject).onClick += LoadLevel;
    }

    private void LoadLevel(GameObject g)
    {
        SceneManager.LoadScene(1);
    }
}
