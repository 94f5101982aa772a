using TorriRo;

/// <summary>
/// Ids of the leaderboard and the in-app items; Purchases[0] removes ads.
/// </summary>
public static class AppConstants {
	public static readonly string[] Leaderboards = { "leaderboard_best_score" };

	public static class IAP {
		public static readonly InAppID[] Purchases = { new InAppID( "remove_ads" ) };
	}
}
