// Stand-in for the framework's user bonus kinds under the names the user bonus code gives them
// (BRITEVEX.UserBonuses.API.Model.UserBonuses.BonusType): the same kinds as BonusTypeId, which a UserBonus carries.
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.UserBonuses.API.Model.UserBonuses
{
    public static class BonusType
    {
        /// <summary>The reward of a watched rewarded video (098's collect controller).</summary>
        public const BonusTypeId RewardVideo = BonusTypeId.RewardedVideo;

        /// <summary>The lion tap game's bonus (125/SilverLion's trigger service).</summary>
        public const BonusTypeId SilverLionTapGameV2 = BonusTypeId.SilverLionTapGameV2;

        /// <summary>A mini-game granted as a SKU (125/ElevatorMiniGameAsSku's trigger; guessed: the kind its inbox collect names, which its collect-and-play flow reads as HeroPower).</summary>
        public const BonusTypeId GameAsSKU = BonusTypeId.ElevatorMiniGameAsSku;
    }
}
