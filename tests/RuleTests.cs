/*
 * Checks the rules of the buttons, the audio switch, achievements, the back key and the
 * interstitial count through the same scene commands. Touch presses or releases at a button's
 * screen point for exactly one frame, so a press and its release can fall on different buttons.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the classes the game lacked: buttons, the audio switch, achievements, the back key and
/// the interstitial count.
/// </summary>
public class RuleTests : SceneTest
{
	/// <summary>
	/// Maps the button's world position to pixels through the orthographic camera. With
	/// orthographicSize 5 and a 1920-pixel height, one unit is 192 pixels, so a button 1 unit right
	/// of the camera lands at x = 540 + 192 = 732.
	/// </summary>
	void Touch( string button, bool down ){
		Input.mousePosition = Camera.main.WorldToScreenPoint( scene.buttons[button].transform.position );
		if( down ) Input.mouseDown = true;
		else Input.mouseUp = true;
		Engine.Frame( ExampleScene.FrameTime );
	}

	[Fact]
	public void ButtonClicksOnPressAndReleasesOnlyWhenPressAndReleaseAreOnIt(){
		Do( "wait 4" );
		// A press on sound released on link, then a press on link released on sound, should not
		// switch the audio; only a press and release both on sound does.
		Touch( "sound", true );
		Touch( "link", false );
		Touch( "link", true );
		Touch( "sound", false );
		Assert.Equal( "audioButton", scene.buttons["sound"].GetComponent<tk2dSprite>().spriteName );
		Touch( "sound", true );
		Touch( "sound", false );
		Assert.Equal( "audioButtonOff", scene.buttons["sound"].GetComponent<tk2dSprite>().spriteName );

		// Credits opens on the press alone, with no release.
		Touch( "credits", true );
		Assert.True( scene.credits.activeSelf );
		Assert.Equal( "title", scene.CurrentScreen() );
	}

	[Fact]
	public void SoundButtonSwitchesAudioKeptAcrossStarts_MusicGoesOnAndScales(){
		float[] samples = new float[100];
		Do( "wait 3.5" );
		// By 3.5 s the music is expected to be playing and scaling its object above 1.05.
		Assert.True( scene.musicScaler.transform.localScale.y > 1.05f );
		Assert.Equal( "Track2", scene.game.GetComponent<AudioSource>().clip.name );
		Do( "wait 1", "tap sound" );
		Assert.Equal( "Track1", scene.game.GetComponent<AudioSource>().clip.name );
		// With the audio switched off, every output sample is expected to be zero; after a
		// relaunch the off state is expected to have been kept.
		AudioListener.GetOutputData( samples, 0 );
		Assert.All( samples, sample => Assert.Equal( 0, sample ) );
		Relaunch();
		Do( "wait 4" );
		Assert.Contains( "sound audioButtonOff", scene.Status() );
		Assert.Equal( 0, AudioListener.volume );
		Do( "tap sound" );
		Assert.Contains( "sound audioButton ", scene.Status() );
		AudioListener.GetOutputData( samples, 0 );
		Assert.Contains( samples, sample => sample != 0 );
	}

	[Fact]
	public void AchievementsUnlockAtBothKindsOfThresholdAndShowAfterSignIn(){
		PlayAndLose();
		// Passing 25 and 50 should unlock four achievements, reaching both thresholds of each
		// kind.
		AchievementHandler.achivementHandler.UpdateAllAchivements( 25, 50 );
		Do( "wait 1", "tap achievements" );
		Assert.Contains( "signed in", output.ToString() );
		Assert.DoesNotContain( "achievements [", output.ToString() );
		Do( "tap achievements" );
		Assert.Contains( "achievements [Points10, Points25, Play10Games, Play50Games]", output.ToString() );
	}

	[Fact]
	public void BackKeyClosesCreditsQuitsOnTitleAndGameOverAndNothingInAMatch(){
		// The last tap closes credits, so the title screen is shown again.
		Do( "wait 4", "tap credits", "tap" );
		Assert.Equal( "title", scene.CurrentScreen() );
		Do( "back" );
		Assert.False( scene.credits.activeSelf );
		Assert.False( scene.hasQuit );
		Do( "tap credits", "tap close" );
		Assert.False( scene.credits.activeSelf );
		// The back key during a match changes nothing; on the game-over screen and on the title it
		// quits.
		Do( "tap", "back" );
		Assert.Equal( "match", scene.CurrentScreen() );
		Assert.False( scene.hasQuit );
		PlayAndLose();
		Do( "back" );
		Assert.True( scene.hasQuit );

		Relaunch();
		Do( "wait 4", "back" );
		Assert.True( scene.hasQuit );
	}

	[Fact]
	public void EveryThirdGameOverShowsAnInterstitialThatBlocksTapsUntilClosed(){
		// No interstitial appears on the first two losses; the third shows one.
		PlayAndLose();
		PlayAndLose();
		Assert.DoesNotContain( "interstitial shown", output.ToString() );
		PlayAndLose();
		Assert.Contains( "interstitial shown", output.ToString() );
		// Do returns the status after its last command; while the interstitial is open, a tap
		// leaves the game-over screen in place.
		Assert.Contains( "open: interstitial", Do( "wait 1.1", "tap" ) );
		Assert.Equal( "game over", scene.CurrentScreen() );
		Assert.Contains( "open: none", Do( "close" ) );
		Do( "tap" );
		Assert.Equal( "match", scene.CurrentScreen() );
	}
}
