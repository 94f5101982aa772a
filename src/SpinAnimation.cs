using UnityEngine;

public class SpinAnimation : MonoBehaviour {
	private float currentAngle = 0;

	public float spinTime = 1;

	void Awake(){
		currentAngle = 0;
	}

	/// <summary>
	/// True spins back to 0 degrees, false to 180.
	/// </summary>
	public void Activate( bool isStart ){
		if( isStart ){
			currentAngle = 0;
		}
		else{
			currentAngle = 180;
		}
	}

	void Update(){
		if( currentAngle > 0 ){
			//check for if its already on its way to a point
			if( currentAngle - transform.eulerAngles.y > 0.001f ){
				// Eases by spinTime * deltaTime of the remaining angle each frame and stops within
				// 0.001 degrees.
				transform.eulerAngles = new Vector3( 0, Mathf.Lerp( transform.eulerAngles.y, currentAngle, spinTime * Time.deltaTime ), 0 );
			}
		}
		else{
			if( transform.eulerAngles.y - currentAngle > 0.001f ){
				transform.eulerAngles = new Vector3( 0, Mathf.Lerp( transform.eulerAngles.y, currentAngle, spinTime * Time.deltaTime ), 0 );
			}
		}
	}
}
