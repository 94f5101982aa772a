/*
 * Pulses a uniform scale between startScale and endScale along a sine wave, one cycle every
 * 2π/animateSpeed seconds.
 */
using UnityEngine;

public class AnimateScale : MonoBehaviour {

	public float startScale = 1;
	public float endScale = 2;

	public float animateSpeed = 1;

	void Start(){

	}

	void Update(){
		float newScale = Mathf.Lerp( startScale, endScale, 0.5f + 0.5f * Mathf.Sin( Time.time * animateSpeed ) );
		transform.localScale = new Vector3( newScale, newScale, newScale );
	}
}
