using System;
using System.IO;
using TorriRo;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test starts on a new device (no PlayerPrefs, nothing bought, a tall screen) and launches the
/// example's scene; what the stand-ins report on standard output is kept in output.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected ExampleScene scene;
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter standardOutput = Console.Out;

	protected SceneTest(){
		PlayerPrefs.path = Path.Combine( Path.GetTempPath(), "PlayerPrefs-" + Guid.NewGuid() + ".txt" );
		InAppUnity.Instance = new InAppUnity();
		UnityEngine.Random.InitState( 7 );
		Screen.width = 1080;
		Screen.height = 1920;
		Console.SetOut( output );
		scene = ExampleScene.Launch();
	}

	public void Dispose(){
		Console.SetOut( standardOutput );
		File.Delete( PlayerPrefs.path );
	}

	protected string Do( params string[] commands ){
		string status = null;
		foreach( string command in commands ) status = scene.Do( command );
		return status;
	}

	protected void Relaunch(){
		scene = ExampleScene.Launch();
	}

	/// <summary>
	/// Starts a match (after the preloader or a loss) and plays on until a spike hits the ball.
	/// </summary>
	protected string PlayAndLose(){
		Do( scene.CurrentScreen() == "preloader" ? "wait 4" : "wait 1.1", "tap" );
		Assert.Equal( "match", scene.CurrentScreen() );
		for( int i = 0; i < 600 && scene.game.isPlaying; i++ ) Do( "wait 0.5" );
		return scene.Status();
	}
}
