/*
 * Deactivates its own object as soon as its Start runs.
 */
using UnityEngine;

public class CloseOnOpen : MonoBehaviour 
{
	void Start () 
	{
		gameObject.SetActive(false);
	}

	void Update () 
	{
	
	}
}
