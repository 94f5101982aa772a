// The start: lays out the game's one scene in code, as the engine would load it, and plays the
// host's part (frame loop, taps, back key, pause, answers to the message box and the ad) from
// commands on standard input, one a line, printing one status line after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Keeps a reference to each built object that Do, CurrentScreen and Status read back after frames
/// have run.
/// </summary>
public class ExampleScene
{
	/// <summary>
	/// 62.5 frames a second.
	/// </summary>
	public const float FrameTime = 0.016f;

	public GameManager game;
	public GameObject preloaderScreen, credits, ball, title, hud, iosNote, logo;
	public tk2dTextMesh tip;
	public MusicScaler musicScaler;
	/// <summary>
	/// Filled by Button under each button's name, so a second button with the same name would
	/// replace the entry; Status needs "sound" and "removeads" to be present.
	/// </summary>
	public readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
	/// <summary>
	/// Set by the quitting handler added in Launch; Main checks it before it reads the next
	/// command.
	/// </summary>
	public bool hasQuit;

	/// <summary>
	/// Gathered by Fading and copied into game.fadeSprites once, at the end of Build, so any button
	/// made fading after that copy would be left out.
	/// </summary>
	readonly List<AnimateFadeInSprite> fadeSprites = new List<AnimateFadeInSprite>();
	/// <summary>
	/// The transform of the "Game" object; Build sets it before any Service, Button or Opener call
	/// places children under it.
	/// </summary>
	Transform root;

	public static void Main(){
		ExampleScene scene = Launch();
		string line;
		// Blank lines print nothing; input ends at end of stream, or after the command that made
		// the app quit has printed its status.
		while( !scene.hasQuit && ( line = Console.ReadLine() ) != null ){
			if( line.Trim().Length > 0 ) Console.WriteLine( scene.Do( line ) );
		}
	}

	/// <summary>
	/// A start of the app: a new scene, the plug-ins of this run fresh, PlayerPrefs read back, and the
	/// scene's first frame run at time 0.
	/// </summary>
	public static ExampleScene Launch(){
		// Clears the engine's scene list and reloads PlayerPrefs before any object is made, so a
		// second Launch starts from the saved file and not from the last run's objects.
		Engine.Restart();
		// Fresh plug-in objects and no open box, so sign-in, sent scores, unlocked achievements or
		// a pending answer do not carry over from an earlier Launch.
		GameServicesInterface.Instance = new GameServicesInterface();
		AVInterstitialManager.Instance = new AVInterstitialManager();
		AVMsgBox.openTitle = null;
		ExampleScene scene = new ExampleScene();
		Application.quitting += () => scene.hasQuit = true;
		scene.Build();
		// A zero-length frame runs Awake, Start and one Update for the objects that are active
		// while Time.time stays at 0.
		Engine.Frame( 0 );
		return scene;
	}

	void Build(){
		// The tag is what Unity's Camera.main looks up; Tap and ButtonHandler both go through it.
		GameObject camera = Make( "Main Camera", null, 0, 0, -20 );
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 10;

		GameObject managers = Make( "Managers", null, 0, 0 );
		game = managers.AddComponent<GameManager>();
		AudioManager audio = managers.AddComponent<AudioManager>();
		audio.music = managers.AddComponent<AudioSource>();
		audio.musicTracks = new[] { Tone( "Track1", 2, 220 ), Tone( "Track2", 2, 330 ) };
		audio.moveSound = Sound( managers, "Move", 660 );
		audio.deathSound = Sound( managers, "Death", 110 );
		audio.buttonSound = Sound( managers, "Button", 880 );
		game.achievementHandler = managers.AddComponent<AchievementHandler>();
		game.backButtonManager = managers.AddComponent<BackButtonManager>();
		SpikeManager spikeManager = game.spikeManager = managers.AddComponent<SpikeManager>();
		Preloader preloader = managers.AddComponent<Preloader>();

		// The preloader screen takes taps, so none starts a match behind it.
		preloaderScreen = preloader.preloaderMain = Solid( Make( "PreloaderScreen", null, 0, 0, -19 ), 15, "MenuButton" );
		logo = Make( "Logo", preloaderScreen.transform, 0, 0, 0 );
		logo.AddComponent<DestroySelf>().destroyTime = 2;

		// The whole game tree starts inactive; the engine calls no Awake, Start or Update under it
		// until it is activated.
		GameObject main = preloader.gameMain = Make( "Game", null, 0, 0 );
		main.SetActive( false );
		root = main.transform;

		title = Make( "Title", root, 0, 6 );
		title.AddComponent<tk2dTextMesh>().text = "Title";
		game.spinAnimation = title.AddComponent<SpinAnimation>();
		title.AddComponent<TabeletScaler>();

		hud = Make( "Hud", root, 0, 0 );
		hud.AddComponent<TabletMover>().localPositionTablet = new Vector3( 0, 0.5f, 0 );
		game.scoreUI = Text( "Score", 8, "0" );
		game.bestScoreUI = Text( "Best", 7, "" );
		game.scoreEndUI = Text( "EndScore", 4, "" );
		tip = Text( "Tip", -4, "" );
		game.randomText = tip.gameObject.AddComponent<RandomText>();
		game.randomText.textToDisplay = tip;
		game.randomText.textToAdd = new[] { "Tap to turn the ball round", "Spikes come from all four sides", "Every spike you dodge scores" };
		game.fadeTexts = new[] { Fade( game.scoreEndUI ), Fade( tip ) };
		game.tutorialText = Fade( Text( "Tutorial", -5, "Tap to change direction" ) );
		game.tapToPlay = Text( "TapToPlay", -6, "Tap to play" ).gameObject;
		game.tapToPlay.AddComponent<AnimateScale>();
		iosNote = Text( "IosNote", -7, "Game Center" ).gameObject;
		iosNote.AddComponent<PlatformDisable>();

		game.colourRange = new[] { new Color( 0.9f, 0.3f, 0.3f, 1 ), new Color( 0.3f, 0.7f, 0.9f, 1 ), new Color( 0.4f, 0.8f, 0.4f, 1 ), new Color( 0.9f, 0.7f, 0.2f, 1 ) };
		// At z 5, the background sits behind everything else on screen.
		Make( "Background", root, 0, 0, 5 ).AddComponent<tk2dSprite>().gameObject.AddComponent<ColourChangeManager>();
		musicScaler = Make( "Centre", root, 0, 0 ).AddComponent<MusicScaler>();
		musicScaler.music = audio.music;
		musicScaler.amplitude = 0.002f;

		game.playerObject = Make( "Pivot", root, 0, 0 );
		game.playerObject.AddComponent<Movement>().moveSpeed = 0.05f;
		// Radius 0.5 against each spike's 0.5: a trigger begins once their centres come closer
		// than 1 unit.
		ball = Solid( Make( "Ball", game.playerObject.transform, 0, 2.5f ), 0.5f, "Untagged" );
		ball.AddComponent<PlayerDeathDetection>();
		ball.AddComponent<tk2dSprite>();
		ball.AddComponent<ColourChangeManager>();

		spikeManager.worldSpike = Make( "WorldSpike", root, 0, 0 ).transform;
		// Each spike starts 7 units out along its axis and moves in to 1.5, for example Top goes
		// from (0, 7) to (0, 1.5), crossing the ball's starting point (0, 2.5) on the way.
		spikeManager.topSpike = Spike( spikeManager.worldSpike, "Top", 0, 1 );
		spikeManager.bottomSpike = Spike( spikeManager.worldSpike, "Bottom", 0, -1 );
		spikeManager.leftSpike = Spike( spikeManager.worldSpike, "Left", -1, 0 );
		spikeManager.rightSpike = Spike( spikeManager.worldSpike, "Right", 1, 0 );

		// The service row lies at y -8.5, spaced 1.5 apart from -3.75 to 3.75 with the restore
		// button last; a radius of 0.6 keeps neighbouring buttons from overlapping (1.2 < 1.5).
		Service( "leaderboard", -3.75f, ButtonOpenServices.ServiceButtonType.GameServiceLeaderboard );
		Service( "achievements", -2.25f, ButtonOpenServices.ServiceButtonType.GameServiceAchivements );
		Service( "removeads", -0.75f, ButtonOpenServices.ServiceButtonType.RemoveAdIAP );
		Service( "share", 0.75f, ButtonOpenServices.ServiceButtonType.Share );
		Service( "rate", 2.25f, ButtonOpenServices.ServiceButtonType.RateGame );
		ButtonRestorePurchases restore = Fading( Button( "restore", root, 3.75f, -8.5f ) ).gameObject.AddComponent<ButtonRestorePurchases>();
		restore.buttonHandler = restore.GetComponent<ButtonHandler>();
		// Must come after every Fading call, since ToArray copies only the list as it is at this
		// point.
		game.fadeSprites = fadeSprites.ToArray();

		ButtonSound sound = Button( "sound", root, -4.5f, 9 ).gameObject.AddComponent<ButtonSound>();
		sound.buttonHandler = sound.GetComponent<ButtonHandler>();
		ButtonOpenURL link = Button( "link", root, -4.5f, 7.5f ).gameObject.AddComponent<ButtonOpenURL>();
		link.buttonHandler = link.GetComponent<ButtonHandler>();
		link.urlName = "https://example.com/more-games";

		// The credits panel takes taps while open; its close button sits in front of it.
		credits = game.creditsMenu = Solid( Make( "Credits", root, 0, 0, -5 ), 12, "MenuButton" );
		credits.AddComponent<CloseOnOpen>();
		Opener( Button( "credits", root, 4.5f, 9 ), true );
		Opener( Button( "close", credits.transform, 4, 8, -18 ), false );

		// The interstitial's blocker lies in front of everything and takes every tap while shown.
		game.interstitalCollider = Solid( Make( "InterstitialBlocker", null, 0, 0, -19 ), 15, "MenuButton" );
		// Starts hidden and sits at the same place and size as the preloader screen.
		game.interstitalCollider.SetActive( false );
	}

	/// <summary>
	/// The position is set after parenting and is a world position, so the coordinates of a child,
	/// such as the close button at (4, 8, -18), are given in world space.
	/// </summary>
	static GameObject Make( string name, Transform parent, float x, float y, float z = 0 ){
		GameObject go = new GameObject( name );
		go.transform.parent = parent;
		go.transform.position = new Vector3( x, y, z );
		return go;
	}

	static GameObject Solid( GameObject go, float radius, string tag ){
		go.AddComponent<Collider>().radius = radius;
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Puts the text under hud at x 0, so hud has to exist first.
	/// </summary>
	tk2dTextMesh Text( string name, float y, string text ){
		tk2dTextMesh mesh = Make( name, hud.transform, 0, y ).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	static AnimateFadeInTextMesh Fade( tk2dTextMesh text ){
		AnimateFadeInTextMesh fade = text.gameObject.AddComponent<AnimateFadeInTextMesh>();
		fade.fadeTime = 0.5f;
		return fade;
	}

	/// <summary>
	/// x and y give the direction as a unit axis: the spike and its start sit 7 units out and its
	/// end 1.5 units out.
	/// </summary>
	Spikes Spike( Transform worldSpike, string name, float x, float y ){
		Spikes spike = Solid( Make( name + "Spike", worldSpike, x * 7, y * 7 ), 0.5f, "Spike" ).AddComponent<Spikes>();
		spike.startPosition = Make( name + "Start", worldSpike, x * 7, y * 7 ).transform;
		spike.endPosition = Make( name + "End", worldSpike, x * 1.5f, y * 1.5f ).transform;
		return spike;
	}

	/// <summary>
	/// Every button gets the same 0.6 radius and the "MenuButton" tag; the ButtonHandler it returns
	/// fires when a raycast from a tap hits this very object.
	/// </summary>
	ButtonHandler Button( string name, Transform parent, float x, float y, float z = 0 ){
		GameObject go = Solid( Make( name, parent, x, y, z ), 0.6f, "MenuButton" );
		go.AddComponent<tk2dSprite>();
		buttons[name] = go;
		return go.AddComponent<ButtonHandler>();
	}

	ButtonHandler Fading( ButtonHandler handler ){
		AnimateFadeInSprite fade = handler.gameObject.AddComponent<AnimateFadeInSprite>();
		fade.fadeTime = 0.5f;
		fadeSprites.Add( fade );
		return handler;
	}

	void Service( string name, float x, ButtonOpenServices.ServiceButtonType type ){
		ButtonOpenServices service = Fading( Button( name, root, x, -8.5f ) ).gameObject.AddComponent<ButtonOpenServices>();
		service.buttonHandler = service.GetComponent<ButtonHandler>();
		service.serviceButtonType = type;
	}

	void Opener( ButtonHandler handler, bool state ){
		ButtonOpenGameObject opener = handler.gameObject.AddComponent<ButtonOpenGameObject>();
		opener.buttonHandler = handler;
		opener.buttonObject = credits;
		opener.buttonState = state;
	}

	static AudioSource Sound( GameObject go, string name, float pitch ){
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Tone( name, 0.1f, pitch );
		return source;
	}

	/// <summary>
	/// No sound files ship: each clip is a plain tone.
	/// </summary>
	static AudioClip Tone( string name, float seconds, float pitch ){
		// Uses 8000 samples a second, so a 2-second track holds 16000 samples and a 0.1-second
		// sound holds 800, each a sine wave between -0.5 and 0.5.
		float[] samples = new float[(int)( seconds * 8000 )];
		for( int i = 0; i < samples.Length; i++ ) samples[i] = 0.5f * (float)Math.Sin( 2 * Math.PI * pitch * i / 8000 );
		return AudioClip.Create( name, samples, 8000 );
	}

	public string Do( string command ){
		// Splits into at most two words: the command and the rest, trimmed, as its one argument.
		string[] words = command.Trim().Split( ' ', 2, StringSplitOptions.TrimEntries );
		switch( words[0] ){
		case "wait":
			// Needs seconds in invariant format. The 1e-4 margin stops float rounding from adding
			// a frame: wait 0.032 stops after two frames, while wait 0.1 runs seven frames and
			// ends at 0.112.
			double end = Time.time + double.Parse( words[1], CultureInfo.InvariantCulture );
			while( Time.time < end - 1e-4 ) Engine.Frame( FrameTime );
			break;
		case "tap":
			// An unknown name runs no frame and lists the known buttons instead of a status.
			if( words.Length > 1 && !buttons.ContainsKey( words[1] ) ) return "no button " + words[1] + "; buttons: " + string.Join( ", ", buttons.Keys );
			// With no name given, the tap aims at the world origin.
			Tap( words.Length > 1 ? buttons[words[1]].transform.position : Vector3.zero );
			break;
		case "back":
			// Frame clears the flag after this frame, so BackButtonManager sees the key for
			// exactly one frame.
			Input.escapeDown = true;
			Engine.Frame( FrameTime );
			break;
		case "pause":
			// Goes to the background and back at once; no frame runs in between, so Time.time does
			// not move.
			Engine.Pause( true );
			Engine.Pause( false );
			break;
		// Each of these does nothing when no box or interstitial is open, yet the status line is
		// still printed.
		case "yes": AVMsgBox.Press( AVMsgBoxResponse.YES ); break;
		case "no": AVMsgBox.Press( AVMsgBoxResponse.NO ); break;
		case "ok": AVMsgBox.Press( AVMsgBoxResponse.OK ); break;
		case "close": AVInterstitialManager.Instance.Close(); break;
		default: return "commands: wait S, tap, tap NAME, back, pause, yes, no, ok, close";
		}
		return Status();
	}

	/// <summary>
	/// A press over world point, released in the next frame.
	/// </summary>
	void Tap( Vector3 point ){
		// The press lands in one frame and the release in the next; ButtonHandler raises its
		// release event only if the same object is still under the pointer.
		Input.mousePosition = Camera.main.WorldToScreenPoint( point );
		Input.mouseDown = true;
		Engine.Frame( FrameTime );
		Input.mouseUp = true;
		Engine.Frame( FrameTime );
	}

	public string CurrentScreen(){
		// Checked in this order: a visible preloader wins over any game state, and a match wins
		// over the state that BackButtonManager keeps.
		if( preloaderScreen.activeSelf ) return "preloader";
		if( game.isPlaying ) return "match";
		return game.backButtonManager.currentGameState == BackButtonManager.GameStates.GameOver ? "game over" : "title";
	}

	public string Status(){
		List<string> open = new List<string>();
		if( credits.activeSelf ) open.Add( "credits" );
		if( AVMsgBox.openTitle != null ) open.Add( "message box \"" + AVMsgBox.openTitle + "\"" );
		if( AVInterstitialManager.Instance.isShowing ) open.Add( "interstitial" );
		// The fields always appear in this order, the time with two decimals and the ball's colour
		// as Color.ToString writes it.
		return string.Format( CultureInfo.InvariantCulture, "[{0:0.00}s] {1} | points {2} | {3} | {4} | tip \"{5}\" | sound {6} | ads {7} | colour {8} | open: {9}",
			Time.time, CurrentScreen(), game.scoreUI.text, game.scoreEndUI.text, game.bestScoreUI.text, tip.text,
			buttons["sound"].GetComponent<tk2dSprite>().spriteName,
			buttons["removeads"].GetComponent<tk2dSprite>().spriteName, ball.GetComponent<tk2dSprite>().color, open.Count == 0 ? "none" : string.Join( ", ", open ) );
	}
}
