/*
 * Rewards seen before a raid and the number of jars used, from which the kind of raid update is
 * derived.
 */
using Monosyne.Ext;

namespace BRITEVEX.CasinoGuard.Model
{
    public class CasinoGuardRaidUpdatesModel
    {
		public readonly CasinoGuardRewardModel[] PreviousRewards;
        public readonly int UsedJars;

        public CasinoGuardRaidUpdatesModel(CasinoGuardRewardModel[] previousRewards, int usedJars)
        {
            PreviousRewards = previousRewards;
            UsedJars = usedJars;
        }

        /// <summary>
        /// Having no previous rewards gives FullyProtected. With rewards, a positive UsedJars gives
        /// PartiallyProtected, and zero or less gives NotProtected. Example: two rewards and
        /// UsedJars 1 give PartiallyProtected.
        /// </summary>
        public CasinoGuardRaidUpdateType UpdateType
        {
	        get
	        {
		        return PreviousRewards.IsNullOrEmpty()
			        ? CasinoGuardRaidUpdateType.FullyProtected
			        : UsedJars > 0
				        ? CasinoGuardRaidUpdateType.PartiallyProtected
				        : CasinoGuardRaidUpdateType.NotProtected;
	        }
        }
    }
}
