/*
 * Eases the object's y rotation toward 0 or 180 degrees, as chosen by Activate. Each frame it
 * moves a spinTime × deltaTime fraction of the gap, and it stops once within 0.001 degrees.
 */
using UnityEngine;

public class SpinAnimation : MonoBehaviour {
	private float targetAngle = 0;

	public float spinTime = 1;

	void Awake(){
		targetAngle = 0;
	}

	public void Activate( bool isStart ){
		if( isStart ){
			targetAngle = 0;
		}
		else{
			targetAngle = 180;
		}
	}

	void Update(){
		if( targetAngle > 0 ){
			//check for if its already on its way to a point
			if( targetAngle - transform.eulerAngles.y > 0.001f ){
				transform.eulerAngles = new Vector3( 0, Mathf.Lerp( transform.eulerAngles.y, targetAngle, spinTime * Time.deltaTime ), 0 );
			}
		}
		else{
			if( transform.eulerAngles.y - targetAngle > 0.001f ){
				transform.eulerAngles = new Vector3( 0, Mathf.Lerp( transform.eulerAngles.y, targetAngle, spinTime * Time.deltaTime ), 0 );
			}
		}
	}
}
