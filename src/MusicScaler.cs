/*
 * Scales the object with audio loudness. Each frame it sums the absolute values of detail output
 * samples from channel 0, then eases halfway toward startScale.y plus that sum times amplitude.
 */
using UnityEngine;

public class MusicScaler : MonoBehaviour {
	public AudioSource music;

	Vector3 startScale;

	public int detail = 500;

	public float minValue = 1.0f;
	public float amplitude = 0.1f;

	void Start(){
		
		startScale = transform.localScale;
	}

	void Update(){
		float[] samples = new float[detail];
 		AudioListener.GetOutputData( samples, 0 );
		
		float sampleSum = 0;
		for( int i=0; i<samples.Length; i++ ){
			sampleSum += Mathf.Abs( samples[i] );
		}


		float scaleSize = sampleSum * amplitude + startScale.y;
		
		transform.localScale = Vector3.Lerp( transform.localScale, new Vector3( scaleSize, scaleSize, scaleSize ), 0.5f );


	}
}
