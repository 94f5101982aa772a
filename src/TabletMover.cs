using UnityEngine;

/// <summary>
/// Applies localPositionTablet when height over width is 1.55 or less (tablets), otherwise resets to the origin.
/// </summary>
public class TabletMover : MonoBehaviour 
{
	public Vector3 localPositionTablet;
	
	void Start () 
	{
		if( (float)Screen.height / Screen.width <= 1.55f)
			transform.localPosition = localPositionTablet;
		else
			transform.localPosition = Vector3.zero;
	}

	void Update () 
	{
	
	}
}
