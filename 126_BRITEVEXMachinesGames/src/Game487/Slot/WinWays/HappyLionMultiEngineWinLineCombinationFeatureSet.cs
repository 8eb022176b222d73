/*
 * Multi-engine win-line combination set that swaps in this game's parts. Each engine gets a
 * HappyLionWinLineCombinationDataBuilder that uses that engine's WinLinesMapping entry, and the
 * action source is HappyLionDefaultWinLinesFeatureActionSource. The resource monitor watches the
 * nudging scene that the action source loads. The constructor forwards every argument to the base
 * unchanged.
 */
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Games.Game487.Slot.WinWays
{
    public class HappyLionMultiEngineWinLineCombinationFeatureSet : MultiEngineWinLineCombinationFeatureSet
    {
        public HappyLionMultiEngineWinLineCombinationFeatureSet(WinLinesMapping[] winLinesMapping,
            IIconsProvider iconsOnGeneralWin = null,
            int[] specialIconsWithSound = null, int enginesCount = 1, IWinLineCombinationFilter filter = null,
            System.Collections.Generic.IComparer<Networking.Infos.CombinationInfo> sorter = null,
            bool withJoints = true)
            : base(winLinesMapping, iconsOnGeneralWin, specialIconsWithSound, enginesCount, filter, sorter, withJoints)
        {
        }

        protected override FeatureDataBuilderBase CreateCombinationFeatureDataBuilder(int engine)
        {
            // The mapping array is indexed by engine, so an engine index outside the array throws
            // IndexOutOfRangeException.
            return new HappyLionWinLineCombinationDataBuilder(IconsOnGeneralWin, WinLinesMapping[engine], engine,
                Filter, Sorter, WithJoints);
        }
        
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[] { "slot/popups/nudgingAnim/scene.object", });
        }

        protected override FeatureActionSourceBase CreateCombinationFeatureActionSource()
        {
            return new HappyLionDefaultWinLinesFeatureActionSource();
        }
    }
}
