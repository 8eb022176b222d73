/*
 * Defines what a crash reporting backend offers: start it with a secret, supply the previous
 * session's user id through a callback, and report errors with optional string parameters.
 */
namespace BRITEVEX.CrashHandler.CrashTracker
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	public interface ICrashTracker
	{
		void Start(string appSecret);

		Task SetPreviousSessionUserId(Func<string> getUserIdFunc);

		Task TrackError(Exception exception, Dictionary<string, string> param = null);
	}
}
