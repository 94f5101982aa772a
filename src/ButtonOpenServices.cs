/*
 * Sends a button release to the action chosen by serviceButtonType: leaderboard, achievements,
 * ad-removal purchase, sharing or rating. The ad-removal type also listens for the first
 * configured purchase to complete. It then stores the RemoveAds flag, swaps the sprite, hides the
 * banner and sets GameManager's flag so interstitials stop.
 */
using System;
using UnityEngine;
using TorriRo;

public class ButtonOpenServices : MonoBehaviour
{
	public ButtonHandler buttonHandler;

	public ServiceButtonType serviceButtonType;

	private void Start ()
	{
		buttonHandler.buttonReleaseEvent += OpenServices;

		// The sprite follows the saved RemoveAds flag: 0 still offers the removal sprite, and any
		// other value shows the plain one.
		if (serviceButtonType == ServiceButtonType.RemoveAdIAP) {
			AppConstants.IAP.Purchases [0].OnBought += RemoveAds;
			if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
				GetComponent<tk2dSprite> ().SetSprite ("adButtonRemove");
			} else {
				GetComponent<tk2dSprite> ().SetSprite ("adButton");
			}
		}
	}

	private void RemoveAds ()
	{
		PlayerPrefs.SetInt ("RemoveAds", 1);
		PlayerPrefs.Save ();
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			GetComponent<tk2dSprite> ().SetSprite ("adButtonRemove");
		} else {
			GetComponent<tk2dSprite> ().SetSprite ("adButton");
		}
		AVAdMobManager.Instance.HideBanner ();
		GameManager.Instance ().isAdsRemoved = true;
	}

	private void OpenServices (object sender, EventArgs e)
	{
		switch (serviceButtonType) {
		case ServiceButtonType.GameServiceLeaderboard:
			// The best score is pushed before the board is shown. When the player is not signed
			// in, the tap only starts sign-in, and showing the board takes another tap.
			GameServicesInterface.Instance.UpdateScore (AppConstants.Leaderboards [0], PlayerPrefs.GetInt ("BestScore"));
			if (GameServicesInterface.Instance.IsSignedIn ()) {
				GameServicesInterface.Instance.ShowLeaderboard (AppConstants.Leaderboards [0]);
				return;	
			} else {
				GameServicesInterface.Instance.SignIn ();
				return;
			}
		case ServiceButtonType.GameServiceAchivements:
			GameManager.Instance ().achievementHandler.UpdateAPI ();
			if (GameServicesInterface.Instance.IsSignedIn ()) {
				GameServicesInterface.Instance.ShowAchievements ();
				return;
			} else {
				GameServicesInterface.Instance.SignIn ();
				return;
			}
		case ServiceButtonType.RemoveAdIAP:
			// Once ads are removed, a tap does nothing.
			if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
				InAppUnity.Instance.RequestPurchase (AppConstants.IAP.Purchases [0]);
				return;
			}
			break;
		case ServiceButtonType.Share:
			{
				// Passes the saved best score as text.
				AVHiddenInterface.AndroidInterface.ShareButton (PlayerPrefs.GetInt ("BestScore").ToString ());
				return;
			}
		case ServiceButtonType.RateGame:
			{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.spin&hl=en_GB");
				break;
			}
		default:
			return;
		}
	}

	private void Update ()
	{
	}

	public enum ServiceButtonType
	{
		GameServiceLeaderboard,
		GameServiceAchivements,
		RemoveAdIAP,
		Share,
		RateGame
	}
}
