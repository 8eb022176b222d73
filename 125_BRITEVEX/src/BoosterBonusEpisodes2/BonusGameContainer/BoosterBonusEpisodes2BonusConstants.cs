/*
 * Holds string identifiers for the booster bonus feature: its name, the asset tag, two reward type
 * tags, and the names of popup elements, containers and a counter sound. None of the members
 * carries any logic. In the controller below, only ProfileAssetsTag is read. It is the tag whose
 * assets must finish loading before the popup view is created.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer
{
    public class BoosterBonusEpisodes2BonusConstants
    {
        public const string FeatureName = "Episodes2BoosterBonusGame";
        public const string ProfileAssetsTag = "BoosterBonusEpisodes2";

        /// <summary>
        /// Reward type tags kept as plain strings; this class itself never parses or compares them.
        /// </summary>
        public const string ValueModifierRewardType = "VALUE_MODIFIER";
        public const string GoodsRewardType = "GOODS";

        public const string Selection = "selection";

        public const string RewardPopup = "reward";
        public const string RewardPopupWildsAmount = "amount_wilds_reward";
        public const string SelectionPopupWildsAmount = "amount_wilds";

        public const string SelectionPopupMultiplierAmount = "amount_multiplier";
        public const string RewardPopupMultiplierAmount = "reward_amount_multiplier";

        public const string SelectionPopupBoosterState1 = "booster_1";
        public const string SelectionPopupBoosterState4 = "booster_4";

        public const string WildsContainer = "wildsContainer";
        public const string SymbolsContainer = "symbolsContainer";
        public const string SelectionPopupBoosterContainer = "boostersContainer";

        public const string RewardPopupSpinsAmount = "amount_spins_reward";

        public const string RewardsContainer = "rewardsContainer";
        public const string RewardsWildContainer = "reward_wildsContainer";
        public const string RewardsSymbolContainer = "reward_symbolsContainer";

        public const string CounterSound = "counter_sound";
    }
}
