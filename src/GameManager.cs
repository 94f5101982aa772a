/*
 * Controls game state through the static Instance(), switching between menu and play. Taps seen in
 * Update start play, and GameOver, called by spike collisions, ends it. Starting play hides the
 * menu buttons, resets the spikes and shows the player. GameOver reverses that, saves the best
 * score and counters in PlayerPrefs, cycles the game colour for colourChange listeners, and may
 * show an interstitial or a rating prompt. The HasCompletedTutorial key steps 0, 1, 2 as the
 * tutorial text is shown and then hidden.
 */
using UnityEngine;
using System;
using TorriRo;

public class GameManager : MonoBehaviour{
	private bool isInTitle = true;

	private bool isFirstPlay = true;

	public static GameManager managerInstance;

	bool isDebugMode;

	public AchievementHandler achievementHandler;

	public BackButtonManager backButtonManager;

	public event ChangeColourEvent colourChange;
	protected virtual void OnColourChanged( System.EventArgs e ){
		if( colourChange != null ){
			colourChange( this, e );
		}
	}


	/// <summary>
	/// Returns null, after logging an error, until this object's Awake has run; Awake code on other
	/// objects may run before it.
	/// </summary>
	public static GameManager Instance(){
		if( managerInstance == null ){
			Debug.LogError( "Havn't Assigned GameManager" );
		}
		return managerInstance;
	}

	public SpikeManager spikeManager;

	public GameObject playerObject;

	public GameObject creditsMenu;

	public GameObject interstitalCollider;

	public GameObject tapToPlay;

	public RandomText randomText;

	public AnimateFadeInTextMesh tutorialText;

	public AnimateFadeInTextMesh[] fadeTexts;

	public AnimateFadeInSprite[] fadeSprites;

	public Color gameColour;

	public Color[] colourRange;



	int colourID;

	/// <summary>
	/// On pause, reports lifetime and session stats, then clears the session counters so the next
	/// session starts from zero.
	/// </summary>
	void OnApplicationPause( bool pauseStatus ){
		if( pauseStatus ){
			interstitalCollider.SetActive( false );


			GoogleAnalytics.Instance.LogEvent( "Gameplay", "Matches Played", "", PlayerPrefs.GetInt( "GamesPlayed" ) );
			GoogleAnalytics.Instance.LogEvent( "Gameplay", "Matches Played Session", "", matchesPlayed );
			GoogleAnalytics.Instance.LogEvent( "Gameplay", "Average Score", "", averageScore );
			GoogleAnalytics.Instance.LogEvent( "Gameplay", "Highest Score", "", PlayerPrefs.GetInt( "BestScore" ) );



			matchesPlayed = 0;
			averageScore = 0;
		}
	}

	void Start(){
		if( isDebugMode ){
			AVMsgBox.Show( "Debug Mode", "allows no colliding ball (tap to enable/disable)" );
		}

		// The open count stops being saved once it would reach 50, so the stored value stays at
		// most 49. The rating prompt in GameOver only needs it to reach 3.
		int timesOpened = PlayerPrefs.GetInt( "TimesOpenned" ) + 1;
		if( timesOpened < 50 ){
			PlayerPrefs.SetInt( "TimesOpenned", timesOpened );
			PlayerPrefs.Save();
		}
	}


	void Awake(){
		// The collider is enabled while an interstitial is shown. Update also turns it off on a
		// 5-second timer while not playing.
		AVInterstitialManager.Instance.InterstitialPresentedAction += delegate {
			interstitalCollider.SetActive( true );
		};
		AVInterstitialManager.Instance.InterstitialDismissedAction += delegate {
			interstitalCollider.SetActive( false );
		};

		GameServicesInterface.Instance.UpdateScore( AppConstants.Leaderboards[0], PlayerPrefs.GetInt( "BestScore" ) );

		managerInstance = this;

		

		backButtonManager.currentGameState = BackButtonManager.GameStates.Title;


		// Starts in the title state with no fade run, but the buttons' colliders are disabled.
		UpdateFadeButtons( false, true );
		// gameColour itself is only set when ChangeColour advances from this random index.
		colourID = UnityEngine.Random.Range( 0, colourRange.Length );

		playerObject.SetActive( false );

		isAdsRemoved = PlayerPrefs.GetInt( "RemoveAds" ) > 0;
		bestScoreUI.text = "best " + PlayerPrefs.GetInt( "BestScore" );
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void ResetTime(){
		timeSinceLost = Time.time;
	}

	public void ChangeColour(){
		// Wraps to the first colour after the last: with four colours, index 3 goes to 0.
		if( colourID >= colourRange.Length - 1 ){
			colourID = 0;
		}
		else{
			colourID++;
		}

		gameColour = colourRange[ colourID ];


		OnColourChanged( EventArgs.Empty );

	}

	/// <summary>
	/// Counts game overs and, unless ads are removed, shows an interstitial every third one.
	/// </summary>
	void UpdateInterstital(){
		interstitalCounter++;
		if( !isAdsRemoved && interstitalCounter % 3 == 0 ){
			AVInterstitialManager.Instance.ShowInterstitial();
		}
	}


	public void GameOver(){
		// Order matters: the score is shown, compared with the best and passed to achievements
		// before it is reset to 0 at the end.
		isPlaying = false;

		backButtonManager.currentGameState = BackButtonManager.GameStates.GameOver;

		GoogleAnalytics.Instance.LogPageView ( "GameOverScreen" );

		// Running average that halves the weight of older matches: average 10 and score 20 give
		// 15; a session's first match starts it at its score. Integer division drops fractions.
		if( matchesPlayed == 0 ) averageScore = score;
		averageScore += score;
		averageScore /= 2;
		matchesPlayed++;

		UpdateInterstital();

		// State 1 means the tutorial is showing; the next game over finishes it and fades the text
		// out.
		if( PlayerPrefs.GetInt( "HasCompletedTutorial" ) == 1 ){
			PlayerPrefs.SetInt( "HasCompletedTutorial", 2 );
			PlayerPrefs.Save();
			tutorialText.ActivateFade( true );
		}

		tapToPlay.SetActive( true );

		AudioManager.Instance().PlayDeath();


		UpdateFadeButtons( true, false );

		playerObject.SetActive( false );
		
		randomText.NewWord();

		this.ChangeColour();

		spikeManager.topSpike.ResetSpike();
		spikeManager.bottomSpike.ResetSpike();
		spikeManager.rightSpike.ResetSpike();
		spikeManager.leftSpike.ResetSpike();

		spikeManager.Reset( false );

		spinAnimation.Activate( true );

		scoreEndUI.text = "score " + score;


		if( score > PlayerPrefs.GetInt( "BestScore" ) ){
			PlayerPrefs.SetInt( "BestScore", score );
			bestScoreUI.text = "best " + score;

			GameServicesInterface.Instance.UpdateScore( AppConstants.Leaderboards[0], score );
		}

		int gamesPlayed = PlayerPrefs.GetInt( "GamesPlayed" ) + 1;
		PlayerPrefs.SetInt( "GamesPlayed", gamesPlayed );
		PlayerPrefs.Save();



		//show rate game alert once, after the app has been opened 3 times
		if( PlayerPrefs.GetInt( "TimesOpenned" ) >= 3 && PlayerPrefs.GetInt( "HasShownRating" ) == 0 ){
			PlayerPrefs.SetInt( "HasShownRating", 1 );
			PlayerPrefs.Save();

			AVMsgBox.Show( "Rate?", "Rate the game five stars, " + 
				"so we can keep creating great updates!", AVMsgBoxType.YES_NO, (response) => {
				if( response == AVMsgBoxResponse.YES ){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.spin&hl=en_GB");
				}
			});
		}


		AchievementHandler.achivementHandler.UpdateAllAchivements( score, gamesPlayed );


		score = 0;
		scoreUI.text = "0";

		
		// Update ignores taps for one second after this, so a tap just after dying doesn't start a
		// new game at once.
		timeSinceLost = Time.time;
	}

	/// <summary>
	/// A fadeState of true fades every listed text and sprite out and disables their colliders;
	/// false fades them in and enables the colliders. With activateFade false, only the colliders
	/// change.
	/// </summary>
	void UpdateFadeButtons( bool activateFade, bool fadeState ){
		for( int i=0; i<fadeTexts.Length; i++ ){
			if( activateFade ){
				fadeTexts[i].ActivateFade( fadeState );
			}

			if( fadeTexts[i].collider != null ){
				fadeTexts[i].collider.enabled = !fadeState;
			}
		}

		
		for( int i=0; i<fadeSprites.Length; i++ ){
			if( activateFade ){
				fadeSprites[i].ActivateFade( fadeState );
			}

			if( fadeSprites[i].collider != null ){
				fadeSprites[i].collider.enabled = !fadeState;
			}
		}
	}

	public tk2dTextMesh scoreEndUI;
	public tk2dTextMesh bestScoreUI;
	public SpinAnimation spinAnimation;
	public tk2dTextMesh scoreUI;
	public int score;
	
	double timeSinceLost;

	double timeSinceInterstital;

	public bool isPlaying;
	
	public void AddScore( int scoreAmount ){
		score += scoreAmount;
		scoreUI.text = score.ToString();
	}

	int interstitalCounter;

	public bool isAdsRemoved;


	void Update(){
		// In debug mode, each tap toggles the collider on the player's first child.
		if( isDebugMode && Input.GetMouseButtonDown(0) ){
			GameObject shield = playerObject.transform.GetChild(0).gameObject;
			shield.collider.enabled = !shield.collider.enabled;
		}
		
		AudioManager.Instance().PlayNextTrack();
		if( !isPlaying ){
			if( Time.time - timeSinceInterstital > 5 ){
				timeSinceInterstital = Time.time;
				if( interstitalCollider.active ){
					interstitalCollider.SetActive( false );
				}
			}
		}




		// Out of play, a tap starts a game once a second has passed since losing. A ray from the
		// tap that hits an object tagged MenuButton within 100 units blocks the start.
		if( !isPlaying ){
			if( Time.time - timeSinceLost > 1 ){
				Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
				RaycastHit hit;
				bool hitSomething = Physics.Raycast(ray, out hit, 100);
				if( (hitSomething && hit.transform.tag != "MenuButton") || !hitSomething ){
					if (Input.GetMouseButtonDown(0)) {
						isFirstPlay = false;
						
						backButtonManager.currentGameState = BackButtonManager.GameStates.Gameplay;

						AVAdMobManager.Instance.HideBanner();

						GoogleAnalytics.Instance.LogPageView("GameScreen");

                        AudioManager.Instance().PlayButtonPress();
						// Skipped for the first game from the title, where Awake never started a
						// fade for these buttons.
						if (!isInTitle) {
							UpdateFadeButtons(true, true);
						}

						// State 0 marks the first game ever: the tutorial text fades in and the
						// state moves to 1.
						if(PlayerPrefs.GetInt("HasCompletedTutorial", 0) == 0 ){
							tutorialText.ActivateFade( false );
							PlayerPrefs.SetInt("HasCompletedTutorial", 1);
							PlayerPrefs.Save();
						}

                        tapToPlay.SetActive(false);
                        spinAnimation.Activate(false);
                        playerObject.SetActive(true);

                          spikeManager.Reset( true );
                        isPlaying = true;
                        isInTitle = false;
					}
				}
			} 
		}
		else if( Input.GetMouseButtonDown(0) && PlayerPrefs.GetInt("HasCompletedTutorial") == 1 ){
			PlayerPrefs.SetInt( "HasCompletedTutorial", 2 );
			PlayerPrefs.Save();
			tutorialText.ActivateFade( true );
		}
	}
	
	int matchesPlayed;
	int averageScore;
}
