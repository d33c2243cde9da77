/*
 * From the moment the object awakes, redraws the label's trailing dots every half second, looping
 * forever.
 */
using UnityEngine;
using System.Collections;

public class LoadingText : MonoBehaviour 
{
	UILabel loadingLabel;
	int loadingCount;

	void Awake()
	{
		loadingLabel = GetComponent<UILabel>();
		StartCoroutine(StartLoadingAnimation());
	}

	IEnumerator StartLoadingAnimation()
	{
		while (true) {
			yield return new WaitForSeconds(0.5f);
			// The count cycles 1, 2, 3, 0. The value 3 falls to the default case, so one dot shows
			// for both 3 and 0.
			if (loadingCount > 2)
				loadingCount = 0;
			else
				loadingCount ++;
		
			SetLoadingText();
		}
	}

	void SetLoadingText()
	{
		switch (loadingCount) {
		case 0:
		default:
			loadingLabel.text = "LOADING .";
			break;
		
		case 1:
			loadingLabel.text = "LOADING ..";
			break;
		
		case 2:
			loadingLabel.text = "LOADING ...";
			break;
		}
	}
}
