/*
 * Supplies the trophy machine's fixed configuration: asset name formats, icon names, its machine
 * id and the winning-screen item lists. Every value is a constant or a list created once per
 * instance and never changed afterwards.
 */
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using SF.Common.Model;

namespace BRITEVEX.TrophyMachine.Common.Interactor
{
    internal class TrophyMachineConfig : IMachineConfig
    {
        /// <summary>
        /// Two info pages, whose asset names come from InfoPageAssetNameFormat.
        /// </summary>
        public int InfoPageCount { get; } = 2;

        /// <summary>
        /// Each format string has one {0} placeholder. Formatting index 1 gives
        /// "info_screen_page_1", and formatting the machine id through AssetIdNameFormat gives
        /// "trophymachine_trophy".
        /// </summary>
        public string InfoPageAssetNameFormat => "info_screen_page_{0}";
        public string WinIconAssetNameFormat => "win_{0}";
        public string JackpotIconName { get; } =  "JP";
        public string WildIconName { get; } = "Wild";
        public string SmallCoinIconName { get; } = "CoinSmall";
        public string MediumCoinIconName { get; } = "CoinMedium";
        public string BigCoinIconName { get; } = "CoinBig";
        public string AssetIdNameFormat => "trophymachine_{0}";
        public string MachineId => "trophy";
        public string GoldCardIconName { get; } = "Gold";
        /// <summary>
        /// Deliberately reuses the medium coin icon, the same string as MediumCoinIconName.
        /// </summary>
        public string GenericCoinPrizeIconName { get; } = "CoinMedium";

        /// <summary>
        /// Holds only the small coin, although medium and big coin names also exist.
        /// </summary>
        public IReadOnlyList<string> CoinIcons { get; } = new List<string>
        {
            "CoinSmall"
        };

        public IReadOnlyList<SkuId> WinningScreenBigItems { get; } = new List<SkuId>
        {
            SkuId.Coins,
            SkuId.Jackpot,
            SkuId.Booster,
            SkuId.Spin,
            SkuId.Card
        };

        /// <summary>
        /// Contains the same five SKUs as WinningScreenBigItems, but with Coins moved from first to
        /// fourth.
        /// </summary>
        public IReadOnlyList<SkuId> WinningScreenItemsOrder { get; } = new List<SkuId>
        {
            SkuId.Jackpot,
            SkuId.Booster,
            SkuId.Spin,
            SkuId.Coins,
            SkuId.Card
        };
    }
}
