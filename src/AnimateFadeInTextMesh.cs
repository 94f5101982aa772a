/*
 * Fades a text mesh's alpha between 0 and 1 over fadeTime seconds, with Update setting it each
 * frame from the time stored in lastTime. ActivateFade chooses the direction and restarts the
 * clock. Once fadeTime has passed, Update keeps holding alpha at the end value.
 */
using UnityEngine;

public class AnimateFadeInTextMesh : MonoBehaviour {
	public float fadeTime;
	
	private double lastTime;
	
	tk2dTextMesh ownText;

	public bool shouldAlphaZero = true;

	private bool isFadingOut = true;
	
	void Awake(){
		ownText = GetComponent<tk2dTextMesh>();
		if( shouldAlphaZero ){
			// Moving the clock back by twice fadeTime makes Update treat the fade as already
			// finished. The text therefore starts at its end alpha, which is 0 by default, with no
			// visible fade.
			lastTime = Time.time - ( fadeTime * 2 );
			ownText.color = new Color( ownText.color.r, ownText.color.g, ownText.color.b, 0 );
		}
	}
	
	public void ActivateFade( bool fadeOut ){
		isFadingOut = fadeOut;
		lastTime = Time.time;
		if( isFadingOut ){
			ownText.color = new Color( ownText.color.r, ownText.color.g, ownText.color.b, 0 );
		}
		else{
			ownText.color = new Color( ownText.color.r, ownText.color.g, ownText.color.b, 1 );
		}
	}
	
	void Update(){

		double timePassed = Time.time - lastTime;
		if( timePassed / fadeTime < 1 ){
			if( isFadingOut ){
				ownText.color = new Color( ownText.color.r, ownText.color.g, ownText.color.b, 1 - (float)timePassed / fadeTime );
			}
			else{
				ownText.color = new Color( ownText.color.r, ownText.color.g, ownText.color.b, (float)timePassed / fadeTime );
			}
		}
		else{
			if( isFadingOut ){
				ownText.color = new Color( ownText.color.r, ownText.color.g, ownText.color.b, 0 );
			}
			else{
				ownText.color = new Color( ownText.color.r, ownText.color.g, ownText.color.b, 1 );
			}
		}
	}
}
