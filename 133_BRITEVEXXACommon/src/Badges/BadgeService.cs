/*
 * Static entry point that keeps one badge count and one badge provider for the whole process. The
 * first call of any public method builds the provider through BadgeProvidersFactory. Each later
 * call reuses that provider.
 */
using Android.Content;
using XLog;

namespace BRITEVEX.XA.Common.Badges
{
	public class BadgeService
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BadgeService));
		/// <summary>
		/// Stores the last requested count, so that IncrementCount goes from 3 to 4 after
		/// ApplyCount(ctx, 3).
		/// </summary>
		private static int _lastVisibleCount = 0;

		private static IBadgeProvider _badgeProvider;

		public static void IncrementCount(Context context)
		{
			Log.Debug($"IncrementCount");

			ApplyCount(context, ++_lastVisibleCount);
		}

		public static bool ApplyCount(Context context, int badgeCount = 0)
		{
			Log.Debug($"ApplyCount {badgeCount}");

			_lastVisibleCount = badgeCount;

			// Only the context from the first call is used to pick the provider. Contexts passed
			// to later calls reach the provider only through this first call.
			if (_badgeProvider == null)
			{
				var factory = new BadgeProvidersFactory(context);
				_badgeProvider = factory.GetProvider();
			}

			return TrySetBadgeCount(badgeCount);
		}

		public static bool RemoveCount(Context context)
		{
			Log.Debug($"RemoveCount");

			return ApplyCount(context, 0);
		}

		/// <summary>
		/// Turns any exception from the provider into a false result, so callers never see the
		/// failure.
		/// </summary>
		private static bool TrySetBadgeCount(int badgeCount)
		{
			var result = false;

			try
			{
				result = _badgeProvider.SetBadgeCount(badgeCount);
			}
			catch (System.Exception e)
			{
				Log.Error("Failed to set badge", e);
			}


			if (!result)
			{
				Log.Debug($"Badge wasn't set");
			}

			return result;
		}
	}
}
