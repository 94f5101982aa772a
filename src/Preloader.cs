/*
 * Keeps the preloader on screen for just over three seconds, then resets game time and swaps to
 * the main game object.
 */
using UnityEngine;

public class Preloader : MonoBehaviour
{
	public GameObject preloaderMain;
	public GameObject gameMain;

	double lastTime;
	bool hasLoadedLevel = false;

	void Start () 
	{
		lastTime = Time.time;
	}
	
	void Update () 
	{
		if( Time.time - lastTime > 3 && !hasLoadedLevel)
		{
			// The flag is set and the component disabled, so the swap runs once.
			hasLoadedLevel = true;
			GameManager.Instance().ResetTime();
			gameMain.SetActive(true);
			preloaderMain.SetActive(false);
				
			enabled = false;
		}
	}
}
