using UnityEngine;

/// <summary>
/// The back key closes open credits; otherwise it quits on the title and after a game over, and does
/// nothing during a match.
/// </summary>
public class BackButtonManager : MonoBehaviour {
	public enum GameStates
	{
		Title,
		Gameplay,
		GameOver
	}

	public GameStates currentGameState;

	void Update(){
		if( Input.GetKeyDown( KeyCode.Escape ) ){
			if( GameManager.Instance().creditsMenu.activeSelf ){
				GameManager.Instance().creditsMenu.SetActive( false );
			}
			else if( currentGameState != GameStates.Gameplay ){
				Application.Quit();
			}
		}
	}
}
