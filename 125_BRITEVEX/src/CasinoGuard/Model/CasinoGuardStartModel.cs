/*
 * Pairs the start payload's asset id with the seconds left at start and the challenge model built
 * from the status DTO.
 */
namespace BRITEVEX.CasinoGuard.Model
{
	public class CasinoGuardStartModel
	{
		public readonly string AssetId;
		public readonly int TimeLeftSec;
		public readonly CasinoGuardChallengeModel ChallengeModel;
		
		public CasinoGuardStartModel(string assetId, int timeLeftSec, CasinoGuardChallengeModel challengeModel)
		{
			AssetId = assetId;
			TimeLeftSec = timeLeftSec;
			ChallengeModel = challengeModel;
		}
	}
}
