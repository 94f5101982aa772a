using System;
using System.IO;
using System.Reflection;
using TorriRo;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's jobs, through the example's scene and its commands.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void PreloaderGivesWayAfterThreeSeconds(){
		// The preloader is expected to last three seconds: still shown at 2.9 s and replaced by
		// the title at 3.1 s.
		Assert.Equal( "preloader", scene.CurrentScreen() );
		Do( "wait 2.9" );
		Assert.Equal( "preloader", scene.CurrentScreen() );
		Do( "wait 0.2" );
		Assert.Equal( "title", scene.CurrentScreen() );
	}

	[Fact]
	public void TapStartsAMatch_NotWithinASecondOfLosingNorOnAMenuButton(){
		// Four seconds clears the preloader; the extra second lets the title finish turning away,
		// its y angle expected between 90 and 180.
		Do( "wait 4", "tap", "wait 1" );
		Assert.Equal( "match", scene.CurrentScreen() );
		Assert.True( scene.ball.activeInHierarchy );
		Assert.False( scene.game.tapToPlay.activeSelf );
		Assert.InRange( scene.title.transform.eulerAngles.y, 90, 180 );

		PlayAndLose();
		// A tap 0.5 s after the loss is ignored; at 1.1 s a tap on share still leaves the
		// game-over screen, and only a tap away from the buttons starts a match.
		Do( "wait 0.5", "tap" );
		Assert.Equal( "game over", scene.CurrentScreen() );
		Do( "wait 0.6", "tap share" );
		Assert.Equal( "game over", scene.CurrentScreen() );
		Do( "tap" );
		Assert.Equal( "match", scene.CurrentScreen() );
	}

	[Fact]
	public void TapsReverseTheBall_DodgedSpikesScore_IntervalShrinks_FrameSwaysFromTen(){
		// With its collider off, the ball is not a live collider, so the match cannot end; the
		// unbounded score loops below depend on this.
		scene.ball.GetComponent<Collider>().enabled = false;
		Movement movement = scene.game.playerObject.GetComponent<Movement>();
		Transform world = scene.game.spikeManager.worldSpike;
		Do( "wait 4" );
		// Angles read back in [0,360), so -10 reads as 350; the next check expects it still within
		// ten degrees of flat a tenth of a second later.
		world.eulerAngles = new Vector3( 0, 0, -10 );
		Do( "wait 0.1" );
		Assert.InRange( world.eulerAngles.z, 350, 360 );
		// The second tap reaches the match; its direction is read right after.
		Do( "tap", "tap" );
		int direction = movement.currentDirection;
		Vector3 before = scene.ball.transform.position;
		Do( "wait 0.1" );
		Vector3 after = scene.ball.transform.position;
		// The z part of before × after is positive for an anticlockwise turn about the origin. For
		// example, before (1,0) and after (0.99,0.1) give 1·0.1 − 0·0.99 = 0.1, sign 1.
		Assert.Equal( direction, Math.Sign( before.x * after.y - before.y * after.x ) );
		Do( "tap" );
		Assert.Equal( -direction, movement.currentDirection );

		// Reads the private spike interval by reflection; the cast expects a boxed float.
		FieldInfo spikeDelay = typeof( SpikeManager ).GetField( "spikeDelay", BindingFlags.NonPublic | BindingFlags.Instance );
		while( scene.game.score < 3 ) Do( "wait 0.5" );
		Assert.True( (float)spikeDelay.GetValue( scene.game.spikeManager ) < 2 );
		// At a score of 3 the frame is expected flat, and from 11 it is expected tilted.
		Assert.Equal( 0, world.eulerAngles.z );
		while( scene.game.score < 11 ) Do( "wait 0.5" );
		Assert.NotEqual( 0, world.eulerAngles.z );
	}

	[Fact]
	public void SpikeHittingTheBallEndsTheMatch(){
		// Nine earlier games make this loss the tenth, which should set the Play10Games flag
		// checked below.
		PlayerPrefs.SetInt( "GamesPlayed", 9 );
		string status = PlayAndLose();
		int best = PlayerPrefs.GetInt( "BestScore" );
		Assert.True( best > 0 );
		// On a new device the first loss sets the best score, so score and best are expected to
		// match.
		Assert.Contains( "game over | points 0 | score " + best + " | best " + best, status );
		Assert.Contains( "score " + best + " sent to leaderboard_best_score", output.ToString() );
		Assert.Equal( 10, PlayerPrefs.GetInt( "GamesPlayed" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "AchievementPlay10Games" ) );
		Assert.NotEqual( "", scene.tip.text );
		Assert.Equal( scene.game.gameColour, scene.ball.GetComponent<tk2dSprite>().color );
		Do( "wait 0.6" );
		Assert.Equal( 1, scene.buttons["share"].GetComponent<tk2dSprite>().color.a );
		Assert.True( scene.buttons["share"].GetComponent<Collider>().enabled );

		Relaunch();
		Assert.Contains( "best " + best, scene.Status() );
	}

	[Fact]
	public void TutorialShowsInTheFirstMatchAndEndsByATapOrByLosing(){
		tk2dTextMesh tutorial = scene.game.tutorialText.GetComponent<tk2dTextMesh>();
		Do( "wait 4", "tap", "wait 1" );
		Assert.Equal( 1, tutorial.color.a );
		Do( "tap", "wait 1" );
		Assert.Equal( 2, PlayerPrefs.GetInt( "HasCompletedTutorial" ) );
		Assert.Equal( 0, tutorial.color.a );

		// Removing the prefs file before relaunching makes a new device, so this loss is the first
		// match again; losing should end the tutorial just as a tap does.
		File.Delete( PlayerPrefs.path );
		Relaunch();
		PlayAndLose();
		Assert.Equal( 2, PlayerPrefs.GetInt( "HasCompletedTutorial" ) );
	}

	[Fact]
	public void RatingIsAskedOnceFromTheThirdLaunch(){
		// The constructor's launch counts as the first; this is the second, and the next relaunch
		// is the third, when the rating box is expected.
		Relaunch();
		PlayAndLose();
		Assert.Null( AVMsgBox.openTitle );
		Relaunch();
		PlayAndLose();
		Assert.Equal( "Rate?", AVMsgBox.openTitle );
		Do( "yes" );
		Assert.Contains( "Open URL: https://play.google.com/store/apps/details?id=com.example.spin", output.ToString() );
		PlayAndLose();
		Assert.Null( AVMsgBox.openTitle );
	}

	[Fact]
	public void LeaderboardSignsInFirstThenShowsTheBestScore(){
		PlayAndLose();
		// The first tap only signs in; the board opens on the second.
		Do( "wait 1", "tap leaderboard" );
		Assert.Contains( "signed in", output.ToString() );
		Assert.DoesNotContain( "leaderboard leaderboard_best_score", output.ToString() );
		Do( "tap leaderboard" );
		Assert.Contains( "leaderboard leaderboard_best_score, best " + PlayerPrefs.GetInt( "BestScore" ), output.ToString() );
	}

	[Fact]
	public void UnpaidStoreChangesNothing_ShareRateAndLinkOpen(){
		PlayAndLose();
		Do( "wait 1", "tap removeads", "tap restore", "tap share", "tap rate", "tap link" );
		Assert.Contains( "ads adButtonRemove", scene.Status() );
		Assert.False( scene.game.isAdsRemoved );
		Assert.Contains( "Share: " + PlayerPrefs.GetInt( "BestScore" ), output.ToString() );
		Assert.Contains( "Open URL: https://play.google.com/store", output.ToString() );
		Assert.Contains( "Open URL: https://example.com/more-games", output.ToString() );
	}

	[Fact]
	public void PaidStoreRemovesAdsAndInterstitials_RestoreBringsThemBackOnANewDevice(){
		// SceneTest makes a new InAppUnity for each test, so this purchase state lasts only for
		// this test.
		InAppUnity.Instance.isPaid = true;
		PlayAndLose();
		Do( "wait 1", "tap removeads" );
		// The trailing space tells the plain adButton apart from adButtonRemove.
		Assert.Contains( "ads adButton ", scene.Status() );
		Assert.True( scene.game.isAdsRemoved );
		PlayAndLose();
		// Three losses would normally show an interstitial on the third, so its absence shows that
		// removing ads stops them.
		PlayAndLose();
		Assert.DoesNotContain( "interstitial shown", output.ToString() );

		File.Delete( PlayerPrefs.path );
		Relaunch();
		PlayAndLose();
		Do( "wait 1", "tap restore" );
		Assert.Contains( "ads adButton ", scene.Status() );
	}

	[Fact]
	public void PauseSendsTheSessionsAnalyticsAndHidesTheBlocker(){
		PlayAndLose();
		scene.game.interstitalCollider.SetActive( true );
		Do( "pause" );
		Assert.False( scene.game.interstitalCollider.activeSelf );
		// The first pause reports one match played; the second reports 0, so the count starts
		// again after each pause.
		Assert.Contains( "Matches Played Session /  = 1", output.ToString() );
		Do( "pause" );
		Assert.Contains( "Matches Played Session /  = 0", output.ToString() );
	}

	[Fact]
	public void ComponentsFollowTheScreenShapeAndTheClock(){
		// At 2.5 s the logo is expected hidden while the preloader screen is still active.
		Do( "wait 2.5" );
		Assert.False( scene.logo.activeInHierarchy );
		Assert.True( scene.preloaderScreen.activeSelf );
		Do( "wait 1.5" );
		Assert.False( scene.iosNote.activeSelf );
		Assert.False( scene.credits.activeSelf );
		Assert.Equal( 1, scene.title.transform.localScale.x );
		Assert.Equal( 0, scene.hud.transform.localPosition.y );
		float scale = scene.game.tapToPlay.transform.localScale.x;
		Do( "wait 0.5" );
		Assert.NotEqual( scale, scene.game.tapToPlay.transform.localScale.x );
		Assert.InRange( scene.game.tapToPlay.transform.localScale.x, 1, 2 );

		// A 1024×768 landscape screen is expected to shrink the title to 0.8 and raise the HUD to
		// 0.5, against 1 and 0 on the tall 1080×1920 default.
		Screen.width = 1024;
		Screen.height = 768;
		Relaunch();
		Do( "wait 4" );
		Assert.Equal( 0.8f, scene.title.transform.localScale.x );
		Assert.Equal( 0.5f, scene.hud.transform.localPosition.y );
	}
}
