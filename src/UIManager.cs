/*
 * Binds the in-game buttons to handlers and manages the instruction, pause, quit, ad and
 * full-version screens. SetupUI must be called to bind the listeners and restore the saved sound
 * choice. Most handlers call CanPlay first, which raises LevelManager.isButtonPressed briefly.
 * Overlay screens set LevelManager.isScreen until DeactivateScreens clears it. Pause and quit
 * freeze Time.timeScale, which ContinueClick restores.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
	public PlayerManager 		 playerManager;
	public GameManager			 gameManager;
	public AdManager 			 adManager;

	public UIImageButton		 continueButton1;
	public UIImageButton		 continueButton2;

	public UIButton				 soundOnButton;
	public UIButton  			 soundOffButton;
	public UIButton				 instructionButton;
	public UIButton			     pauseButton;
	public UIButton				 quitButton;

	public UIButton				 instructionPlayButton;
	public UIButton				 pausePlayButton;
	public UIButton				 quitYesButton;
	public UIButton				 quitNoButton;

	public Transform			 instructionScreen;
	public Transform			 pauseScreen;
	public Transform			 quitScreen;
	public Transform			 gameFinishScreen_1;
	public Transform			 gameFinishScreen_2;

	public GameObject			 anotherChance;
	public GameObject			 fullVersion;
	public UIButton				 menuButton1;
	public UIButton				 menuButton2;
	public UIButton				 watchVideo;
	public UIButton				 noThanks;
	public UIButton				 buyFullVersion;
	public UIButton				 continueFree;

	/// <summary>
	/// When User Click on button this method is called
	/// </summary>
	public void CanPlay()
	{
		StartCoroutine(RevertButtonPressed(0.1f));
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so while timeScale is 0 the pressed flag stays raised
	/// until time resumes.
	/// </summary>
	IEnumerator RevertButtonPressed(float waitTime)
	{
		LevelManager.isButtonPressed = true;
		yield return new WaitForSeconds(waitTime);
		LevelManager.isButtonPressed = false;
	}

	void OnEnable()
	{
		// The handler is subscribed on enable and removed on disable, so the manager only receives
		// purchase callbacks while it is enabled.
		InAppPurchase.OnPurchaseSuccess += OnPurchaseSuccess;
	}

	void OnDisable()
	{
		InAppPurchase.OnPurchaseSuccess -= OnPurchaseSuccess;
	}

	/// <summary>
	/// UI_ Initialization
	/// </summary>
	public void SetupUI()
	{
		// Assigning onClick replaces any earlier delegate, so calling SetupUI again still binds
		// each button to one handler.
		UIEventListener.Get(soundOnButton.gameObject).onClick 	   = SoundOnClick;
		UIEventListener.Get(soundOffButton.gameObject).onClick 	   = SoundOffClick;

		UIEventListener.Get(instructionButton.gameObject).onClick  = InstructionClick;
		UIEventListener.Get(pauseButton.gameObject).onClick 	   = PauseClick;
		UIEventListener.Get(quitButton.gameObject).onClick 		   = QuitClick;

		UIEventListener.Get(instructionPlayButton.gameObject).onClick = ContinueClick;
		UIEventListener.Get(pausePlayButton.gameObject).onClick 	  = ContinueClick;
		UIEventListener.Get(quitYesButton.gameObject).onClick 		  = QuitYesClick;
		UIEventListener.Get(quitNoButton.gameObject).onClick 		  = ContinueClick;

		UIEventListener.Get(continueButton1.gameObject).onClick 	  = OnContinueButtonClick;
		UIEventListener.Get(continueButton2.gameObject).onClick 	  = OnContinueButtonClick;

		UIEventListener.Get(menuButton1.gameObject).onClick 		  = OnMenuButtonClick;
		UIEventListener.Get(menuButton2.gameObject).onClick 		  = OnMenuButtonClick;
		UIEventListener.Get(watchVideo.gameObject).onClick 		      = OnWatchVideoButtonClick;
		UIEventListener.Get(noThanks.gameObject).onClick 			  = OnNoThanksButtonClick;
		UIEventListener.Get(buyFullVersion.gameObject).onClick 		  = OnBuyFullVersionButtonClick;
		UIEventListener.Get(continueFree.gameObject).onClick 		  = OnContinueFreeButtonClick;

		// Stored 1 means muted and 0 means sound on. A missing key reads as 0, so sound starts on.
		if (PlayerPrefs.GetInt("Sound") == 1) {
			SoundStatus(false);
		}
		else if (PlayerPrefs.GetInt("Sound") == 0) {
			SoundStatus(true);
		}
	}

	void InstructionClick(GameObject currentGameObject)
	{
		CanPlay();
		instructionScreen.gameObject.SetActive(true);
		LevelManager.isScreen = true;
	}

	void PauseClick(GameObject currentGameObject)
	{
		// Time is frozen before CanPlay, so its 0.1 second release waits until ContinueClick
		// restores the time scale.
		Time.timeScale = 0f;

		CanPlay();
		pauseScreen.gameObject.SetActive(true);
		LevelManager.isScreen = true;
	}

	void QuitClick(GameObject currentGameObject)
	{
		CanPlay();
		quitScreen.gameObject.SetActive(true);

		playerManager.isRugbyKick = true;
		LevelManager.isScreen = true;
		Time.timeScale = 0f;
	}

	/// <summary>
	/// The on button is the one shown while sound plays, so clicking it mutes and shows the off
	/// button.
	/// </summary>
	void SoundOnClick(GameObject currentGameObject)
	{
		CanPlay();
		SoundStatus(false);
	}

	void SoundOffClick(GameObject currentGameObject)
	{
		CanPlay();
		SoundStatus(true);
	}

	void ContinueClick(GameObject currentGameObject)
	{
		// The instruction, pause and quit-no buttons all share this handler, so it undoes all
		// their effects: the kick flag, frozen time and open screens.
		playerManager.isRugbyKick = false;

		CanPlay();
		Time.timeScale = 1f;
		// Screens close after 0.1 seconds rather than at once, and isScreen stays true until then.
		StartCoroutine(DeactivateScreens(0.1f));
	}

	void QuitYesClick(GameObject currentGameObject)
	{
		adManager.ShowAd();
		// QuitClick raised the screen and button flags, which are static, so they are cleared
		// before leaving or the next match could not kick. The menu resets the frozen time itself.
		LevelManager.isScreen = LevelManager.isButtonPressed = false;
		SceneManager.LoadScene(1);
	}

	/// <summary>
	/// May user pressed backbutton by mistake :)
	/// </summary>
	public void QuitWarning()
	{
		// The quit prompt is not shown while the instruction screen or either finish screen is
		// active.
		if (!instructionScreen.gameObject.activeSelf && 
		    !gameFinishScreen_1.gameObject.activeSelf &&
		    !gameFinishScreen_2.gameObject.activeSelf)
		{
			QuitClick(gameObject);
		}
	}

	void OnContinueButtonClick(GameObject GO)
	{
		// Level 3 is the last one: continuing from it returns to scene 1. Earlier levels raise the
		// static level and reload the current scene, so continuing from level 2 reloads as level
		// 3.
		if (RugbyKick.level == 3) {
			SceneManager.LoadScene(1);
		}
		else {
			RugbyKick.level += 1;
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);		
		}
	}

	void OnMenuButtonClick(GameObject GO)
	{
		SceneManager.LoadScene(1);
	}

	void OnWatchVideoButtonClick(GameObject GO)
	{
		// The prompt is hidden and game audio stopped right after the ad request, and only if the
		// prompt was showing.
		adManager.ShowRewardedAd();

		if (anotherChance.activeSelf) {
			anotherChance.SetActive(false);
			gameManager.gameAudio.Stop();
		}
	}

	void OnNoThanksButtonClick(GameObject GO)
	{
		if (anotherChance.activeSelf) {
			anotherChance.SetActive(false);

			// A missing key reads as 0, so a player with no recorded purchase sees the
			// full-version offer instead of the finish screen.
			if (PlayerPrefs.GetInt("isFullVersionPurchased") == 0) {
				fullVersion.SetActive(true);
			}
			else {
				gameManager.EnableGameFinishScreen();
			}
		}
	}

	void OnBuyFullVersionButtonClick(GameObject GO)
	{
		InAppProduct iss;
		iss = new InAppProduct();
		// This id must match the one OnPurchaseSuccess checks.
		iss.itemId = "rugbykick.fullversion";
		InAppPurchase.Instance.OnPurchaseClicked(iss);
	}

	void OnContinueFreeButtonClick(GameObject GO)
	{
		EnableResultScreen();
	}

	void OnPurchaseSuccess(InAppProduct inAppProduct)
	{
		// Other product ids are ignored.
		if (inAppProduct.itemId.Equals("rugbykick.fullversion"))
		{
			PlayerPrefs.SetInt("isFullVersionPurchased", 1);

			EnableResultScreen();
		}
	}

	void EnableResultScreen()
	{
		// This acts only while the full-version offer is showing. A purchase success at any other
		// time saves the flag without opening the finish screen.
		if (fullVersion.activeSelf) {
			fullVersion.SetActive(false);
			gameManager.EnableGameFinishScreen();
		}
	}

	IEnumerator DeactivateScreens(float time)
	{
		yield return new WaitForSeconds(time);
		
		instructionScreen.gameObject.SetActive(false);
		pauseScreen.gameObject.SetActive(false);
		quitScreen.gameObject.SetActive(false);

		LevelManager.isScreen = false;
	}

	// If sound is on set soundOffButton deactive and soundOnButton active
	void SoundStatus(bool isSound)
	{
		soundOffButton.gameObject.SetActive(!isSound);
		soundOnButton.gameObject.SetActive(isSound);

		// playerpref 0 equal to true and 1 equal to false
		if (isSound) {
			PlayerPrefs.SetInt("Sound", 0);
			// AudioListener.volume scales all game audio, so 0 mutes everything until it is set
			// back to 1.
			AudioListener.volume = 1f;
		}
		else {
			PlayerPrefs.SetInt("Sound", 1);
			AudioListener.volume = 0f;
		}
	}
}
