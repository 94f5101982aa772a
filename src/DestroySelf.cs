/*
 * Destroys its object destroyTime seconds after Start; with the default of zero, this happens at
 * the end of the current frame.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour 
{
	public float destroyTime = 0.0f;
	void Start () 
	{
		Destroy( gameObject , destroyTime);
	}
}
