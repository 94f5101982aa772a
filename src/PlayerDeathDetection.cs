/*
 * On touching a Spike-tagged trigger, spawns a Splat prefab at the player and ends the game.
 */
using UnityEngine;

public class PlayerDeathDetection : MonoBehaviour {

	void OnTriggerEnter( Collider other ){
		if( other.tag == "Spike" ){

			GameObject splat = (GameObject)Instantiate( Resources.Load( "Splat" ) );
			splat.transform.position = transform.position;

			GameManager.Instance ().GameOver ();

		}
	}
}
