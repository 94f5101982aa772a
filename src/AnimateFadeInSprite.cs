/*
 * Drives a sprite's alpha from the start time set by ActivateFade: each Update divides the elapsed
 * time by fadeTime, clamps the result to 1 and keeps the colour's r, g and b.
 */
using UnityEngine;

/// <summary>
/// Fades a sprite's alpha over fadeTime and keeps its colour, as AnimateFadeInTextMesh does for text.
/// </summary>
public class AnimateFadeInSprite : MonoBehaviour {
	public float fadeTime;

	private double lastTime;

	tk2dSprite ownSprite;

	public bool shouldAlphaZero = true;

	private bool isFadingOut = true;

	void Awake(){
		ownSprite = GetComponent<tk2dSprite>();
		if( shouldAlphaZero ){
			// Backdates the start by two fadeTimes, so the first Update already finds the fade
			// done and leaves alpha at 0.
			lastTime = Time.time - ( fadeTime * 2 );
			SetAlpha( 0 );
		}
	}

	public void ActivateFade( bool fadeOut ){
		isFadingOut = fadeOut;
		lastTime = Time.time;
		SetAlpha( isFadingOut ? 0 : 1 );
	}

	void Update(){
		double timePassed = Time.time - lastTime;
		float progress = timePassed / fadeTime < 1 ? (float)timePassed / fadeTime : 1;
		SetAlpha( isFadingOut ? 1 - progress : progress );
	}

	void SetAlpha( float alpha ){
		ownSprite.color = new Color( ownSprite.color.r, ownSprite.color.g, ownSprite.color.b, alpha );
	}
}
