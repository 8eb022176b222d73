/*
 * Decides whether the progress indication applies to an album. A null context logs a warning and
 * gives false; otherwise the result is whether the context's album id is in the configured list,
 * and it is logged at info level.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Configuration;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Verification
{
	internal class AceChallengeProgressVerification : IAceChallengeProgressVerification
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AceChallengeProgressVerification));
		private readonly IAceChallengeProgressConfig _config;

		public AceChallengeProgressVerification(IAceChallengeProgressConfig config)
		{
			_config = config;
		}

		public bool VerifyAvailabilityAceChallengeProgress(AceChallengeProgressContext context)
		{
			if (context == null)
			{
				Log.Warn("Missing AceChallengeProgressContext");
				return false;
			}

			// Uses LINQ Contains on the configured array, so an empty list makes every album
			// unavailable.
			var result = _config.AlbumsWithAceChallengeIndication.Contains(context.AlbumId);
			Log.Info($"AceChallengeProgress is available: {result}");
			return result;
		}
	}
}
