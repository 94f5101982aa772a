using System;
using UnityEngine;

/// <summary>
/// Unlocks achievements by a match's score or by games played; unlocked ones are kept in PlayerPrefs
/// "Achievement" + name and reported to game services by UpdateAPI.
/// </summary>
public class AchievementHandler : MonoBehaviour {
	public static AchievementHandler achivementHandler;

	/// <summary>
	/// What each eAchievements entry needs, in the enum's order.
	/// </summary>
	static readonly int[] achivementTargets = { 10, 25, 50, 100, 200, 10, 50, 100, 200, 1000 };

	void Awake(){
		achivementHandler = this;
	}

	eAchivementType GetAchivementType( eAchievements achievement ){
		return achievement <= eAchievements.Points200 ? eAchivementType.Points : eAchivementType.Played;
	}

	public void UpdateAllAchivements( int score, int gamesPlayed ){
		foreach( eAchievements achievement in Enum.GetValues( typeof( eAchievements ) ) ){
			int reached = GetAchivementType( achievement ) == eAchivementType.Points ? score : gamesPlayed;
			if( reached >= achivementTargets[ (int)achievement ] ){
				PlayerPrefs.SetInt( "Achievement" + achievement, 1 );
			}
		}
		PlayerPrefs.Save();
	}

	public void UpdateAPI(){
		foreach( eAchievements achievement in Enum.GetValues( typeof( eAchievements ) ) ){
			if( PlayerPrefs.GetInt( "Achievement" + achievement ) == 1 ){
				GameServicesInterface.Instance.UnlockAchievement( achievement.ToString() );
			}
		}
	}
}
