/*
 * Moves a spike out from startPosition to endPosition over spikeTime. On arrival it advances the
 * spike manager's stage, scores a point and starts the return trip. isActive reports whether a
 * trip is running.
 */
using UnityEngine;

public class Spikes : MonoBehaviour {

	private bool isGoingToStart = true;

	public Transform startPosition;
	public Transform endPosition;


	public float spikeTime = 1;

	double lastTime;

	private bool isMoving;

	void Awake(){
		
	}

	public void Activate( bool isStart, bool resetLastTime ){
		isMoving = true;
		if( resetLastTime ){
			lastTime = Time.time;
		}
		if (isStart){
			isGoingToStart = true;
		}
		else{
			isGoingToStart = false;
		}
	}

	public bool isActive(){
		return isMoving;
	}

	public void ResetSpike(){
		isGoingToStart = true;
		// Moving the clock back makes the next Update see the trip as finished and clear isMoving.
		lastTime = Time.time - spikeTime * 2;
		transform.position = startPosition.position;
	}

	void Update(){
		double passedTime = Time.time - lastTime;
		if (!isGoingToStart) {
			if( passedTime < spikeTime ){
				transform.position = Vector3.Lerp(startPosition.position, endPosition.position, ((float)passedTime / spikeTime));
			}
			else{
				//spawn new spike
				GameManager.Instance().spikeManager.UpdateStage();
				GameManager.Instance().AddScore(1);
				Activate( true, true );
			}
		} else {
			if (passedTime < spikeTime) {
				// The return covers its path in 60% of spikeTime; Lerp clamps after that, so the
				// spike waits at the start until spikeTime ends.
				transform.position = Vector3.Lerp(endPosition.position, startPosition.position, ((float)passedTime / (spikeTime * 0.6f)));
			}
			else{
				isMoving = false;
			}
		}
	}
}
