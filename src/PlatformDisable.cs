/*
 * Deactivates its object at start when platformType is Android_Plat, which is the default;
 * IOS_Plat leaves it active.
 */
using UnityEngine;

public class PlatformDisable : MonoBehaviour 
{
	public enum PlatformType
	{
		IOS_Plat,
		Android_Plat,
	}

	public PlatformType platformType = PlatformType.Android_Plat;
	void Start () 
	{
		if( platformType == PlatformType.Android_Plat)
			gameObject.SetActive(false);
	}

	void Update () 
	{
	
	}
}
