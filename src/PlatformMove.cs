/*
 * Holds an iOS_Position vector set in the inspector; its Start and Update bodies are empty.
 */
using UnityEngine;

public class PlatformMove : MonoBehaviour 
{
	public Vector3 iOS_Position;
	void Start () 
	{


	}

	void Update () 
	{
	
	}
}
