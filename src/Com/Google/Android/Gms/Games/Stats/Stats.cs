//
// This is a platform generated interface, do not modify.
//
// Generated from: com.google.android.gms.games-14008000
// Jar SHA-1     : f0001a1fd55e01925ffc73fa15d17a1c1d9caf98
// .Net SHA-1    : 4c22b4b7322960a255272ddae769a233b2025d6b
//


namespace Com.Google.Android.Gms.Games.Stats {
	public interface Stats {
		/// <summary>
		/// The pending result is typed with Stats_LoadPlayerStatsResultObject, not the interface
		/// declared below.
		/// </summary>
		Com.Google.Android.Gms.Common.Api.PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}

	/// <summary>
	/// Extending Result means the loaded stats always come with a status.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
		Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
	}
}
