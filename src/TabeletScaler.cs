/*
 * Scales to 0.8 when height over width is 1.55 or less; a 2048 by 1536 screen gives about 1.33.
 */
using UnityEngine;

public class TabeletScaler : MonoBehaviour 
{

	void Start () 
	{
		if( (float)Screen.height / Screen.width > 1.55f)
			transform.localScale = new Vector3(1,1,1);
		else
			transform.localScale = new Vector3(0.8f,0.8f,0.8f);
	}
	
	void Update () {
	
	}
}
