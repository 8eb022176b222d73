using System.Linq;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.PickGame.Model.Dto;
using BRITEVEX.PickGame.Model.Dto.Rewards;
using BRITEVEX.PickGame.Model.Dto.Rewards.RewardResult;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.PickGame.Model
{
    /// <summary>
    /// Checks the server's pick game answers and messages before the models builder reads them: each check passes
    /// only when every field the builder reads from it is there.
    /// </summary>
    public static class PickGameDataValidator
    {
        public static bool ValidateBoardInfoDto(PickGameBoardInfoDto dto) =>
            dto != null && dto.boards != null && dto.boards.Length > 0 && dto.items != null;

        public static bool ValidatePickItemDto(PickGamePickItemDto dto) =>
            dto != null && dto.item != null && dto.rewardInfoList != null;

        public static bool ValidateProgressInfoDto(PickGameProgressInfoDto dto) =>
            dto != null && !string.IsNullOrEmpty(dto.status);

        public static bool ValidateExtraPicksAddedMessage(ExtraPicksAddedMessage message) =>
            message != null && !string.IsNullOrEmpty(message.gameType);

        public static bool ValidateProgressMessage(PickGameProgressMessage message) =>
            message != null && message.userState != null && message.goal != null;

        public static bool ValidateJackpot(PickGameJackpotRewardResultDto rewardResult) =>
            rewardResult != null && rewardResult.jackpots != null;

        /// <summary>The first bundle holds a coins unit ("0") with an amount.</summary>
        public static bool ValidateBundlesDataCoins(BundleModel[] bundles) => HasAmountUnit(bundles, PickGameSkuIdStorage.Coin);

        /// <summary>The first bundle holds a milestone reward unit ("112") with an amount.</summary>
        public static bool ValidateBundlesDataMilestoneReward(BundleModel[] bundles) => HasAmountUnit(bundles, PickGameSkuIdStorage.Milestone);

        /// <summary>The pick's rewards hold a coins reward with its amount.</summary>
        public static bool ValidateCoinsRewards(PickGamePickItemDto dto) => HasCurrencyReward(dto, PickGameSkuIdStorage.Coin);

        /// <summary>The pick's rewards hold a gems reward with its amount.</summary>
        public static bool ValidateGemsRewards(PickGamePickItemDto dto) => HasCurrencyReward(dto, PickGameSkuIdStorage.Gem);

        private static bool HasAmountUnit(BundleModel[] bundles, string skuId) =>
            bundles != null && bundles.Length > 0 && bundles[0] != null &&
            bundles[0].AllSkuUnits.FirstOrDefault(x => x.SkuId == skuId)?.Data is SkuDataAmountModel;

        private static bool HasCurrencyReward(PickGamePickItemDto dto, string skuId) =>
            dto?.rewardInfoList != null &&
            (dto.rewardInfoList.FirstOrDefault(x => x?.skuId == skuId) as PickGameCurrencyRewardDto)?.skuData != null;
    }
}
