/*
 * Sets up win-line detection and data building with one detector and one builder per reel engine,
 * keyed by engine index from zero up to the configured ReelEngineCount. The detectors share the
 * filter given to the constructor. Each builder is a fortune-reel win-lines builder with an icons
 * provider over an empty array. The enginesCount argument goes to the base, while the loops here
 * use the configuration's count.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.WinLine;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.WinLine.Builders;

namespace BRITEVEX.Machines.Games.Game516.Slot.WinLines
{
    public class Episodes2WinLinesFeaturesSet : MultiEngineWinLineCombinationFeatureSet
    {
        private readonly IWinLineCombinationFilter _filter;
        private readonly ISlotComponents516Configuration _configuration;
        
        /// <summary>
        /// All arguments except configuration, winLineTypeIndex and groupIndex are forwarded to the
        /// base in the same order.
        /// </summary>
        public Episodes2WinLinesFeaturesSet(WinLinesMapping[] winLinesMapping,
            ISlotComponents516Configuration configuration,
            IIconsProvider iconsOnGeneralWin = null,
            int[] specialIconsWithSound = null,
            int enginesCount = 1,
            IWinLineCombinationFilter filter = null,
            IComparer<CombinationInfo> sorter = null,
            bool withJoints = true,
            BRITEVEX.Machines.SlotEngine.Builders.DataBuilder mainBuilder = null,
            int[] winLineTypeIndex = null,
            int groupIndex = 0)
            : base(winLinesMapping, iconsOnGeneralWin, specialIconsWithSound, enginesCount, filter, sorter,
                withJoints, mainBuilder)
        {
            // winLineTypeIndex and groupIndex: the form 516's slot components call; stored only (nothing reads them).
            WinLineTypeIndex = winLineTypeIndex;
            GroupIndex = groupIndex;
            // A null filter reaches every detector unchanged.
            _filter = filter;
            _configuration = configuration;
        }

        public int[] WinLineTypeIndex { get; }

        public int GroupIndex { get; }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            Dictionary<int, FeatureDetectorBase> detectors = new Dictionary<int, FeatureDetectorBase>();

            // A ReelEngineCount of 0 yields an empty detector map.
            for (int i = 0; i < _configuration.ReelEngineCount; i++)
            {
                detectors.Add(i, new WinLineCombinationFeatureDetector(_filter));
            }

            return new MultiEngineFeatureDetector(detectors);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            Dictionary<int, FeatureDataBuilderBase> builders = new Dictionary<int, FeatureDataBuilderBase>();

            for (int i = 0; i < _configuration.ReelEngineCount; i++)
            {
                // Each engine gets its own builder and its own icons provider instance.
                builders.Add(i, new FortuneReelWinLinesDataBuilder(new DefaultIconsProvider(new int[0])));
            }

            return new MultiEngineFeatureDataBuilder<WinLineDto>(builders);
        }
    }
}
