/*
 * Declares read-only machine settings: an info page count with its asset name format, a win icon
 * asset name format and an asset id format, single icon names for jackpot, wild, coins, gold card,
 * wolf minigame and generic coin prize, a list of coin icons, and the SKU ids shown as big
 * winning-screen items.
 */
using System.Collections.Generic;
using SF.Common.Model;

namespace BRITEVEX.AceMachine.Common.Interactor
{
    internal interface IAceMachineConfig
    {
        int InfoPageCount { get; }
        string InfoPageAssetNameFormat { get; }

        string WinIconAssetNameFormat { get; }
        string JackpotIconName { get; }
        string WildIconName { get; }
        string SmallCoinIconName { get; }
        string BigCoinIconName { get; }
        string AssetIdNameFormat { get; }
        string GoldCardIconName { get; }
        string WolfMinigameIconName { get; }

        string GenericCoinPrizeIconName { get; }
        IReadOnlyList<string> CoinIcons { get; }
        IReadOnlyList<SkuId> WinningScreenBigItems { get; }
    }
}
