/*
 * Roaming-wild feature set for several engines. For each index from 0 to enginesCount - 1 it
 * creates one data builder and one field-bound action source, and it wraps each group in a
 * multi-engine builder or action source keyed by that index. Wild multipliers and the moving-icon
 * trigger id go to the base and to every data builder, while the holder and multiplier pattern go
 * to every action source.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game398.Slot.RoamingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild;

namespace BRITEVEX.Machines.Games.Game503.Slot.RoamingWild
{
    internal class GetMeAStoryRoamingWildFeatureSet : PrinceRoamingWildFeatureSet
    {
        private readonly int _enginesCount;
        private readonly string _multiplierPattern;
        private readonly string _holder;

        public GetMeAStoryRoamingWildFeatureSet(Dictionary<int, int> wildMultipliersMap, int movingIconTriggerId,
                int enginesCount, string multiplierPattern, string holder)
                : base(wildMultipliersMap, movingIconTriggerId)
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
            // With enginesCount 3, keys 0, 1 and 2 are added; zero or a negative count leaves the
            // dictionaries empty.
            for (var i = 0; i < _enginesCount; i++)
            {
                builders.Add(i, new PrinceRoamingWildDataBuilder(WildMultipliersMap, MovingIconTriggerId));
            }

            return new MultiEngineFeatureDataBuilder<RoamingWildModelDto>(builders);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            var actionSources = new Dictionary<int, FeatureActionSourceBase>();
            for (var i = 0; i < _enginesCount; i++)
            {
                // The engine index is both the dictionary key and the game field the action source
                // filters on, so the two always match.
                actionSources.Add(
                    i, new GetMeAStoryRoamingWildActionSource(i, _holder).WithMultiplierPattern(_multiplierPattern));
            }

            return new MultiEngineFeatureActionSource<RoamingWildModelDto>(actionSources);
        }
    }
}
