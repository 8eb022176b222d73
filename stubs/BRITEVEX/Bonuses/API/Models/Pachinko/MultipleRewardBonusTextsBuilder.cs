// Stand-in for the bonuses framework's texts of bonuses with several rewards (BRITEVEX.Bonuses.API.Models.Pachinko):
// the pachinko title (heat or classic), the auctions reward description (the coins text, with the machine named when
// there is one) and whether a reward is a booster.
using BRITEVEX.UserBonuses.API.Model.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using SF.Common.Model;

namespace BRITEVEX.Bonuses.API.Models.Pachinko
{
    public static class MultipleRewardBonusTextsBuilder
    {
        public static string GetTitleForPachinko(string classicTitle, string heatTitle, bool isHeat) => isHeat ? heatTitle : classicTitle;

        public static string GetDescriptionForAuctions(UserBonus bonus, string coinsText, string machineName) =>
            string.IsNullOrEmpty(machineName) ? coinsText : $"{coinsText} ({machineName})";

        public static bool IsBoosterReward(UserBonusSkuUnitDto sku) =>
            sku != null && sku.skuId.ToString().Contains("Booster");
    }
}
