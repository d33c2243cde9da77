/*
 * Wires the three menu buttons through UIEventListener on Start. Only Play acts: it stores scene
 * index 2 in RugbyKick.loadScene and activates the loading object. The Options and Instructions
 * handlers are empty.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
    public UIButton playButton;
    public UIButton optionButton;
    public UIButton instructionButton;

    public GameObject loading;

    void Start()
    {
        SetUpUI();
    }

    void SetUpUI()
    {
        // Assigning onClick replaces any handler already set on that listener.
        UIEventListener.Get(playButton.gameObject).onClick = OnPlayClick;
        UIEventListener.Get(optionButton.gameObject).onClick = OnOptionClick;
        UIEventListener.Get(instructionButton.gameObject).onClick = OnInstructionClick;
    }

    void OnPlayClick(GameObject g)
    {
        LoadScene(2);
    }

    void OnOptionClick(GameObject g)
    {
    }

    void OnInstructionClick(GameObject g)
    {
    }

    void LoadScene (int loadScene)
    {
        RugbyKick.loadScene = loadScene;
        loading.SetActive(true);
    }
}
