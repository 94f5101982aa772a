/*
 * Toggles game audio when the button is released and keeps the button sprite in step, showing
 * audioButton when sound is on and audioButtonOff when it is off.
 */
using System;
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
	 public 
	ButtonHandler buttonHandler;
	tk2dSprite currentSprite;
	void Start () {
		buttonHandler.buttonReleaseEvent += ChangeSound;
		currentSprite = GetComponent<tk2dSprite>();

		if( AudioManager.Instance().IsAudioOn())
			currentSprite.SetSprite("audioButton");
		else
			currentSprite.SetSprite("audioButtonOff");
	}

	private void ChangeSound(object sender, EventArgs e) {
		AudioManager.Instance().ChangeAudio();

		// The state is read after ChangeAudio, so the sprite shows the new setting rather than the
		// old one.
		if( AudioManager.Instance().IsAudioOn())
			currentSprite.SetSprite("audioButton");
		else
			currentSprite.SetSprite("audioButtonOff");
	}
	
	void Update () {
	
	}
}
