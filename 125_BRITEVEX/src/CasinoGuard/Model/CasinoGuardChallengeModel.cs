/*
 * Mutable client state of a running challenge, built by the model builder and then changed in
 * place by progress, booster, reward, jar and raid-index updates. The id, the bet settings and the
 * end and next-raid times stay fixed after construction. Raid updates are stored privately and can
 * be read only through TryGetRaidUpdateModel.
 */
using System;

namespace BRITEVEX.CasinoGuard.Model
{
	public class CasinoGuardChallengeModel
	{
		public readonly string ChallengeId;
		public readonly double FeatureMinBet;
		public readonly double FeatureBetMultiplier;
		public readonly DateTime EndTimeUtc;
		public readonly DateTime NextRaidUtc;
		private readonly CasinoGuardRaidUpdatesModel _raidUpdatesModel;

		public int JarCount { get; private set; }
		public double BarProgress { get; private set; }
		public double BarSize { get; private set; }
		public CasinoGuardRewardModel[] Rewards { get; private set; }
		public int LastSeenRaidIndex { get; private set; }
		public int BoosterSpinCount { get; private set; }
		public int CurrentJarIndex { get; private set; }

		public CasinoGuardChallengeModel(string challengeId,
			int jarCount, int currentJarIndex, double barSize, double barProgress,
			double featureMinBet, double featureBetMultiplier, int lastSeenRaidIndex,
			int boosterSpinCount, DateTime endTimeUtc, DateTime nextRaidUtc, CasinoGuardRewardModel[] rewards,
			CasinoGuardRaidUpdatesModel raidUpdatesModel)
		{
			ChallengeId = challengeId;
			JarCount = jarCount;
			CurrentJarIndex = currentJarIndex;
			BarSize = barSize;
			BarProgress = barProgress;
			FeatureMinBet = featureMinBet;
			FeatureBetMultiplier = featureBetMultiplier;
			BoosterSpinCount = boosterSpinCount;
			LastSeenRaidIndex = lastSeenRaidIndex;
			EndTimeUtc = endTimeUtc;
			Rewards = rewards;
			NextRaidUtc = nextRaidUtc;
			_raidUpdatesModel = raidUpdatesModel;
		}

		/// <summary>
		/// Returns false, with a null out value, when the status carried no raid updates.
		/// </summary>
		public bool TryGetRaidUpdateModel(out CasinoGuardRaidUpdatesModel updatesModel)
		{
			updatesModel = _raidUpdatesModel;
			return updatesModel != null;
		}

		/// <summary>
		/// The jar count moves by the change in jar index, so the difference must be taken before
		/// CurrentJarIndex is overwritten. Example: CurrentJarIndex 2 and JarCount 5, with a new
		/// index of 4, give a JarCount of 7; a lower new index lowers JarCount.
		/// </summary>
		public void UpdateProgress(CasinoGuardProgressModel progressDto)
		{
			BarProgress = progressDto.BarProgress;
			BarSize = progressDto.BarSize;
			BoosterSpinCount = progressDto.RemainingBoostedSpins;
			var jarDifference = progressDto.CurrentJarIndex - CurrentJarIndex;
			CurrentJarIndex = progressDto.CurrentJarIndex;
			JarCount += jarDifference;
		}

		public void UpdateBoosterSpins(int boosterSpinCount)
		{
			BoosterSpinCount = boosterSpinCount;
		}

		public void UpdateRewards(CasinoGuardRewardModel[] newRewards)
		{
			Rewards = newRewards;
		}

		/// <summary>
		/// Clamps at zero: a JarCount of 2 minus 5 gives 0, not -3.
		/// </summary>
		public void ConsumeJar(int count)
		{
			JarCount = Math.Max(JarCount - count, 0);
		}

		public void UpdateLastSeenRaidIndex(int raidModelRaidIndex)
		{
			LastSeenRaidIndex = raidModelRaidIndex;
		}
	}
}
