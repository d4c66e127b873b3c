/*
 * Toggles a hint panel: Start hides it, the hint button shows it while hiding the hint and pause
 * buttons, and the back button hides it again and restores both buttons, each click playing a
 * sound.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ButtonsHintScript : MonoBehaviour 
{
	public GameObject buttonsHint_UI;
	public GameObject hintButton;
	public GameObject pauseButton;
	public AudioSource buttonClick_Sound;

	public bool changeFTPS;
	

	void Start () 
	{
		buttonsHint_UI.SetActive (false);
	}


	public void Back_Button_OnClick()
	{
		buttonClick_Sound.Play ();
		pauseButton.SetActive (true);
		if(!changeFTPS)
		{
			buttonsHint_UI.SetActive (false);
			hintButton.SetActive (true);
		}
		else
		{
			buttonsHint_UI.SetActive (false);
			hintButton.SetActive (true);
		}
	}

	public void hint_Button_OnClick()
	{
		buttonClick_Sound.Play ();
		buttonsHint_UI.SetActive (true);
		hintButton.SetActive (false);
		pauseButton.SetActive (false);
	}
}
