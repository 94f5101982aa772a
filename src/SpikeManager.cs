/*
 * Drives the spikes and the world's rotation. While the game is playing, Update fires one of four
 * spikes whenever the delay has passed and, in the spinning stage, turns the world transform. When
 * play stops, Update eases the world back toward zero angle. UpdateStage sets the stage, delay and
 * spin speed from the score, and Reset restores the starting values.
 */
using UnityEngine;

public class SpikeManager : MonoBehaviour 
{
    public enum CurrentStage 
    {
        Normal, Spinning
    }

    public CurrentStage currentStage;

    public Transform worldSpike;

    public Spikes topSpike;
    public Spikes bottomSpike;
    public Spikes leftSpike;
    public Spikes rightSpike;

    double lastTime = 0;
    float spikeDelay;
    float currentSpinSpeed;

	void Start () 
    {
        lastTime = Time.time;
        spikeDelay = 2;
	}

    public void Reset(bool resetAngle) 
    {
        currentStage = CurrentStage.Normal;
        currentSpinSpeed = 0;
        lastTime = Time.time;
        spikeDelay = 2;

        if (resetAngle) 
        {
            worldSpike.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    public void UpdateStage() 
    {
        
        if (GameManager.Instance().score < 10) 
        {
            currentStage = CurrentStage.Normal;
            currentSpinSpeed = 0;
            // The delay falls linearly from 2 seconds at score 0 toward 1.25; for example, score 4
            // gives 2 - 0.75*0.4 = 1.7 seconds.
            spikeDelay = Mathf.Lerp(2, 1.25f, GameManager.Instance().score / 10f);
        } 
        else 
        {
            currentStage = CurrentStage.Spinning;
            float maxSpeed = GameManager.Instance().score * 0.0002f;
            // The cap is reached at score 100; score 50 gives 0.01.
            if (maxSpeed > 0.02f) maxSpeed = 0.02f;
            // The sine makes the spin reverse direction, with a period of about 31.4 seconds.
            currentSpinSpeed = Mathf.Sin(Time.time*0.2f) * maxSpeed;
        }
        
    }

	void Update () 
    {
        if (GameManager.Instance().isPlaying)
        {
            if (currentStage == CurrentStage.Spinning) 
            {
                // This scales rotation to frame time, so about 47 frames per second gives one unit
                // per frame.
                float frameScale = Time.deltaTime*47;
                worldSpike.RotateAround(Vector3.forward, currentSpinSpeed * frameScale);
            }

            if (Time.time - lastTime > spikeDelay)
            {
                lastTime = Time.time;
                // If the chosen spike is active, the later branches are tried in turn; if the
                // right spike is active too, nothing fires but the timer still restarts.
                int i = UnityEngine.Random.Range(0, 100);
                if (i < 25 && topSpike.isActive() == false)
                {
                    topSpike.Activate(false, true);
                }
                else if (i < 50 && bottomSpike.isActive() == false)
                {
                    bottomSpike.Activate(false, true);
                }
                else if (i < 75 && leftSpike.isActive() == false)
                {
                    leftSpike.Activate(false, true);
                }
                else if (rightSpike.isActive() == false)
                {
                    rightSpike.Activate(false, true);
                }
            }
        }
        else
        {
            // Scales the signed angle (-180 to 180) by 0.95 each frame, so the world turns back the short way.
            worldSpike.eulerAngles = new Vector3(0, 0, Mathf.DeltaAngle(0, worldSpike.eulerAngles.z)*0.95f);
        }
    }
    
}
