// Stand-ins for the game services plug-in (sign-in, leaderboards, achievements) and the analytics
// plug-in. Game services keep what they are sent for this run; both report on standard output.
using System.Collections.Generic;
using UnityEngine;

public class GameServicesInterface
{
	public static GameServicesInterface Instance = new GameServicesInterface();

	bool isSignedIn;
	readonly Dictionary<string, int> bestScores = new Dictionary<string, int>();
	readonly List<string> unlocked = new List<string>();

	public bool IsSignedIn(){
		return isSignedIn;
	}

	public void SignIn(){
		isSignedIn = true;
		Debug.Log( "Game services: signed in" );
	}

	/// <summary>
	/// Keeps each board's best score.
	/// </summary>
	public void UpdateScore( string board, int score ){
		if( score > BestScore( board ) ) bestScores[board] = score;
		Debug.Log( "Game services: score " + score + " sent to " + board );
	}

	public void ShowLeaderboard( string board ){
		Debug.Log( "Game services: leaderboard " + board + ", best " + BestScore( board ) );
	}

	public void UnlockAchievement( string id ){
		if( !unlocked.Contains( id ) ) unlocked.Add( id );
		Debug.Log( "Game services: achievement " + id + " unlocked" );
	}

	public void ShowAchievements(){
		Debug.Log( "Game services: achievements [" + string.Join( ", ", unlocked ) + "]" );
	}

	int BestScore( string board ){
		return bestScores.TryGetValue( board, out int best ) ? best : 0;
	}
}

public class GoogleAnalytics
{
	public static GoogleAnalytics Instance = new GoogleAnalytics();

	public void LogEvent( string category, string action, string label, long value ){
		Debug.Log( "Analytics: event " + category + " / " + action + " / " + label + " = " + value );
	}

	public void LogPageView( string page ){
		Debug.Log( "Analytics: page " + page );
	}
}
