//
// This is a platform generated interface, do not modify.
//
// Generated from: com.google.android.gms.games-14008000
// Jar SHA-1     : f0001a1fd55e01925ffc73fa15d17a1c1d9caf98
// .Net SHA-1    : 4c22b4b7322960a255272ddae769a233b2025d6b
//


namespace Com.Google.Android.Gms.Games.Stats {
	/// <summary>
	/// Counts come back as int. Averages, percentiles and probabilities come back as float.
	/// </summary>
	public interface PlayerStats {
		float getAverageSessionLength();
		float getChurnProbability();
		int getDaysSinceLastPlayed();
		int getNumberOfPurchases();
		int getNumberOfSessions();
		float getSessionPercentile();
		float getSpendPercentile();
		float getSpendProbability();
		float getHighSpenderProbability();
		float getTotalSpendNext28Days();
	}
}
