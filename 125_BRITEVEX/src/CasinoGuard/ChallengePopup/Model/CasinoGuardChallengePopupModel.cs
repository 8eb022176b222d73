/*
 * Describes one challenge popup: the dynamic asset id, the popup type, its rewards and an optional
 * deluxe offer. HasDeluxeOffer is true only when an offer model was passed, and the controller
 * runs the offer after the popup closes only in that case.
 */
using BRITEVEX.CasinoGuard.Model;

namespace BRITEVEX.CasinoGuard.ChallengePopup.Model
{
    public class CasinoGuardChallengePopupModel
    {
        public readonly string AssetId;
        public readonly CasinoGuardChallengePopupType PopupType;
        public readonly CasinoGuardRewardModel[] Rewards;
        public readonly CasinoGuardDeluxeOfferModel DeluxeOfferModel;

        public CasinoGuardChallengePopupModel(string assetId,
            CasinoGuardChallengePopupType popupType,
            CasinoGuardRewardModel[] rewards,
            CasinoGuardDeluxeOfferModel deluxeOfferModel = null)
        {
            AssetId = assetId;
            PopupType = popupType;
            Rewards = rewards;
            DeluxeOfferModel = deluxeOfferModel;
        }

        public bool HasDeluxeOffer => DeluxeOfferModel != null;
    }
}
