//
// This is a platform generated interface, do not modify.
//
// Generated from: com.google.android.gms.games-14008000
// Jar SHA-1     : f0001a1fd55e01925ffc73fa15d17a1c1d9caf98
// .Net SHA-1    : 4c22b4b7322960a255272ddae769a233b2025d6b
//


namespace Com.Google.Android.Gms.Common.Api {
	/// <summary>
	/// This is the base for objects that report a status. ResultCallback accepts only these types.
	/// </summary>
	public interface Result {
		Com.Google.Android.Gms.Common.Api.Status getStatus();
	}

	/// <summary>
	/// The constraint limits R to Result types. onResult receives the completed result.
	/// </summary>
	public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result {
		void onResult(R arg_Result_1);
	}
}
