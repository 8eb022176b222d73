/*
 * Completion result holding the asset id, the rewards and an optional deluxe offer. HasRewards
 * treats null or empty rewards as none, and HasDeluxeOffer is true only for a non-null offer.
 */
using Monosyne.Ext;

namespace BRITEVEX.CasinoGuard.Model
{
    public class CasinoGuardCompleteModel
    {
        public readonly string AssetId;
        public readonly CasinoGuardRewardModel[] Rewards;
        public readonly CasinoGuardDeluxeOfferModel DeluxeOffer;

        public CasinoGuardCompleteModel(string assetId, CasinoGuardRewardModel[] rewards, CasinoGuardDeluxeOfferModel deluxeOffer)
        {
            AssetId = assetId;
            Rewards = rewards;
			DeluxeOffer = deluxeOffer;
        }

        public bool HasRewards => !Rewards.IsNullOrEmpty();

		public bool HasDeluxeOffer => DeluxeOffer != null;
	}
}
