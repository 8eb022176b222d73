/*
 * Sticky-icons feature set for several engines. For each index from 0 to enginesCount - 1 it
 * creates one StickyIconsFeatureDataBuilder and one field-bound action source, and combines each
 * group in a multi-engine wrapper keyed by index. The multiplier map goes to the base, and every
 * action source shares the holder and multiplier pattern.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game398.Slot.StickyFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.StickyIcons;

namespace BRITEVEX.Machines.Games.Game503.Slot.StickyIcons
{
    internal class GetMeAStoryStickyIconsFeatureSet : PrinceStickyIconsFeatureSet
    {
        private readonly int _enginesCount;
        private readonly string _multiplierPattern;
        private readonly string _holder;

        public GetMeAStoryStickyIconsFeatureSet(int enginesCount, string multiplierPattern, string holder,
                Dictionary<int, int> multiplierMap)
                : base(multiplierMap)
        {
            _enginesCount = enginesCount;
            _multiplierPattern = multiplierPattern;
            _holder = holder;
        }

        /// <summary>
        /// Returning null means this feature set supplies no resource monitor.
        /// </summary>
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor() => null;

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            var builders = new Dictionary<int, FeatureDataBuilderBase>();
            // Each engine gets a separate data builder instance; with enginesCount 2, keys 0 and 1
            // are added, and a count of zero leaves the dictionary empty.
            for (var i = 0; i < _enginesCount; i++)
            {
                builders.Add(i, new StickyIconsFeatureDataBuilder());
            }

            return new MultiEngineFeatureDataBuilder<StickyIconsFeatureModelDto>(builders);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            var actionSources = new Dictionary<int, FeatureActionSourceBase>();
            for (var i = 0; i < _enginesCount; i++)
            {
                // The index is both the dictionary key and the game field the action source
                // filters on, and every source receives the base's MultiplierMap.
                actionSources.Add(i,
                    new GetMeAStoryStickyIconsActionSource(i, _holder, MultiplierMap).WithMultiplierPattern(
                            _multiplierPattern));
            }

            return new MultiEngineFeatureActionSource<StickyIconsFeatureModelDto>(actionSources);
        }
    }
}
