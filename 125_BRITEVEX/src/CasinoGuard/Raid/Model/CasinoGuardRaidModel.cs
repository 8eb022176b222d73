/*
 * Immutable snapshot of one raid outcome: its challenge and raid index, jars used, raid type,
 * rewards before the raid, stolen and remaining, and the next raid time in UTC.
 */
using System;
using BRITEVEX.CasinoGuard.Model;

namespace BRITEVEX.CasinoGuard.Raid.Model
{
	public class CasinoGuardRaidModel
	{
		public readonly string ChallengeId;
		public readonly int RaidIndex;
		public readonly int JarsConsumed;
		public readonly CasinoGuardRaidType RaidType;
		/// <summary>
		/// The reward arrays are kept by reference, so a caller that later changes an array also
		/// changes what this model reports.
		/// </summary>
		public readonly CasinoGuardRewardModel[] BeforeRaidRewards;
		public readonly CasinoGuardRewardModel[] StolenRewards;
		public readonly CasinoGuardRewardModel[] CurrentRewards;
		public readonly DateTime NextRaidDateUtc;
		
		public CasinoGuardRaidModel(
			string challengeId, 
			int raidIndex, 
			int jarsConsumed, 
			CasinoGuardRaidType raidType, 
			CasinoGuardRewardModel[] beforeRaidRewards, 
			CasinoGuardRewardModel[] stolenRewards,
			CasinoGuardRewardModel[] currentRewards,
			DateTime nextRaidDateUtc)
		{
			ChallengeId = challengeId;
			RaidIndex = raidIndex;
			JarsConsumed = jarsConsumed;
			RaidType = raidType;
			BeforeRaidRewards = beforeRaidRewards;
			StolenRewards = stolenRewards;
			CurrentRewards = currentRewards;
			NextRaidDateUtc = nextRaidDateUtc;
		}
	}
}
