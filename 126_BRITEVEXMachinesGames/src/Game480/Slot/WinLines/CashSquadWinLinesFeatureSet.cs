/*
 * A win-line combination feature set for several engines, where some engines can be marked as
 * having no win lines. Each engine's WinLineCombinationDataBuilder is told whether that engine has
 * lines. One combination action source per engine is gathered into a
 * CashSquadMultiEngineFeatureActionSource, keyed by engine index.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;

namespace BRITEVEX.Machines.Games.Game480.Slot.WinLines
{
    public class CashSquadWinLinesFeatureSet : MultiEngineWinLineCombinationFeatureSet
    {
        /// <summary>
        /// Null means every engine has lines. Indexes listed here are passed to their data builder
        /// as engines without lines.
        /// </summary>
        private readonly int[] _noLinesEnginesIndexes;
            
        public CashSquadWinLinesFeatureSet(WinLinesMapping[] winLinesMapping,
            IIconsProvider iconsOnGeneralWin = null,
            int[] specialIconsWithSound = null,
            int enginesCount = 1,
            IWinLineCombinationFilter filter = null,
            IComparer<CombinationInfo> sorter = null,
            bool withJoints = true,
            int[] noLinesEnginesIndexes = null)
            : base(winLinesMapping, iconsOnGeneralWin, specialIconsWithSound, enginesCount, filter, sorter, withJoints)
        {
            _noLinesEnginesIndexes = noLinesEnginesIndexes;
        }

        protected override FeatureDataBuilderBase CreateCombinationFeatureDataBuilder(int engine)
        {
            // For example, with a list of {1}, engine 1 is built without lines while engines 0 and
            // 2 keep theirs.
            var isEngineWithLines = _noLinesEnginesIndexes == null || !_noLinesEnginesIndexes.Contains(engine);
            return new WinLineCombinationDataBuilder(IconsOnGeneralWin, WinLinesMapping[engine], engine, Filter, Sorter, isEngineWithLines);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            var actions = new Dictionary<int, FeatureActionSourceBase>();
            // Keys run from 0 to EnginesCount - 1, matching the engine index the data builders
            // use. Each entry comes from its own CreateCombinationFeatureActionSource call.
            for (var engine = 0; engine < EnginesCount; engine++)
            {
                actions.Add(engine, CreateCombinationFeatureActionSource());
            }

            return new CashSquadMultiEngineFeatureActionSource<WinLineDto>(actions);
        }

    }
}
