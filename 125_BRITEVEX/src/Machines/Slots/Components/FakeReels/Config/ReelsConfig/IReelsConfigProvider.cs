/*
 * Read-side reel configuration: spin modes per reels mode, reel set count and size, symbol strips
 * per mode, the start view, and id lists for wild, scatter, bonus, multi-cell and replacement
 * symbols.
 */
using System.Collections.Generic;
using Monosyne.Content;
using BRITEVEX.GameNRE.Model.Number;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Utils.Assets;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public interface IReelsConfigProvider
    {
        int[] GetSpinModesFromConfig(ReelsModeType reelsModeType);

        int GetReelSetCount();
        
        ViewReelsSize GetReelSetSize();

        IReadOnlyList<IReadOnlyList<int>> GetReelSetSource(ReelsAndSpinModeType reelsType);

        /// <summary>
        /// Unlike the read-only lists the other methods return, this returns a mutable
        /// List&lt;List&lt;int&gt;&gt;, so a caller may change what it receives.
        /// </summary>
        List<List<int>> GetStartViewReelsSource();

        IReadOnlyList<int> GetWildSource();

        IReadOnlyList<int> GetScatterSource();

        IReadOnlyList<int> GetBonusSource();
        
        IReadOnlyList<MultiCellsSymbol> GetMultiCellsSymbolSource();
        
        IReadOnlyList<int> GetReplacementSource(ReelsModeType reelsType);
    }
}
