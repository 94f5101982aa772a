/*
 * Rotates the object around its forward axis and reverses direction on each tap. Outside the
 * preloader, it also plays a move sound and speeds up as the score rises.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	public int currentDirection = 1;

	public bool isPreloader;

	public float moveSpeed;


	void Start(){
		


	}

	void Update(){
		if( Input.GetMouseButtonDown(0) ){
			if( !isPreloader ){
				AudioManager.Instance().PlayMove();
			}
			if( currentDirection < 0 ){
				currentDirection = 1;
			}
			else{
				currentDirection = -1;
			}
		}

		float bonusSpeed = 0;

		if( !isPreloader ){
			// A score of 100 adds 0.03; the 0.04 cap is reached above a score of about 133.
			bonusSpeed = GameManager.Instance().score * 0.0003f;
			//move faster the longer you play
			if( bonusSpeed > 0.04f ){
				bonusSpeed = 0.04f;
			}
		}



		float frameScale = Time.deltaTime * 47;

		transform.RotateAround( transform.forward, ( moveSpeed + bonusSpeed ) * currentDirection * frameScale );
	}
}
