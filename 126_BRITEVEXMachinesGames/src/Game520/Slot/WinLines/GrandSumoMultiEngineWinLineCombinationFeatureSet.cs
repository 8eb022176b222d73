/*
 * Plugs a GrandSumo detector, per-engine data builder and action source into the multi-engine win
 * line combination feature set. All constructor arguments except the configuration go to the base.
 * The configuration and main builder are also kept for the factory methods below. Only the data
 * builder factory takes an engine index; it combines that engine's win line mapping with the
 * shared settings held by the base.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using BRITEVEX.Machines.Games.Game520.Slot.WinLines;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.SlotEngine.Builders;

namespace BRITEVEX.Machines.Games.Game520.Slot.WinLines
{
    public class GrandSumoMultiEngineWinLineCombinationFeatureSet : MultiEngineWinLineCombinationFeatureSet
    {
        private readonly ISlotComponents520Configuration _configuration;
        private readonly DataBuilder _mainBuilder;

        public GrandSumoMultiEngineWinLineCombinationFeatureSet([NotNull] ISlotComponents520Configuration configuration, [NotNull] WinLinesMapping[] winLinesMapping,
            [CanBeNull] IIconsProvider iconsOnGeneralWin = null, [CanBeNull] int[] specialIconsWithSound = null, int enginesCount = 1,
            [CanBeNull] IWinLineCombinationFilter filter = null, IComparer<CombinationInfo> sorter = null, bool withJoints = true,
            DataBuilder mainBuilder = null) : base(winLinesMapping, iconsOnGeneralWin, specialIconsWithSound, enginesCount, filter, sorter, withJoints,
            mainBuilder)
        {
            _configuration = configuration;
            _mainBuilder = mainBuilder;
        }

        protected override FeatureDetectorBase CreateCombinationFeatureDetector()
        {
            // The detector is created with a null argument, so it is not given any configuration.
            return new GrandSumoWinLineCombinationFeatureDetector(null);
        }

        protected override FeatureDataBuilderBase CreateCombinationFeatureDataBuilder(int engine)
        {
            // WinLinesMapping is indexed by engine, so it needs an entry for every engine index
            // the base asks for. The same main builder is handed to each engine's builder.
            return new GrandSumoWinLineCombinationDataBuilder(_configuration, IconsOnGeneralWin, WinLinesMapping[engine], engine, Filter, Sorter, WithJoints, _mainBuilder);
        }

        protected override FeatureActionSourceBase CreateCombinationFeatureActionSource()
        {
            // The action source gets its expanding wilds setting from the configuration and null
            // as its second argument.
            return new GrandSumoWinLinesFeatureActionSource(_configuration, null, _configuration.ExpandingWilds);
        }
    }
}
