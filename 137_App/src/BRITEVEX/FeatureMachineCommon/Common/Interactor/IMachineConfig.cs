// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using SF.Common.Model;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    /// <summary>A feature machine's names of its assets and icons, and its winning screen's order.</summary>
    public interface IMachineConfig
    {
        int InfoPageCount { get; }
        string InfoPageAssetNameFormat { get; }
        string WinIconAssetNameFormat { get; }
        string JackpotIconName { get; }
        string WildIconName { get; }
        string SmallCoinIconName { get; }
        string MediumCoinIconName { get; }
        string BigCoinIconName { get; }
        string AssetIdNameFormat { get; }
        string MachineId { get; }
        string GoldCardIconName { get; }
        string GenericCoinPrizeIconName { get; }
        IReadOnlyList<string> CoinIcons { get; }
        IReadOnlyList<SkuId> WinningScreenBigItems { get; }
        IReadOnlyList<SkuId> WinningScreenItemsOrder { get; }
    }
}
