/*
 * Wraps the reference anticipators activator so that some icon indexes play another icon's
 * anticipation. Each incoming index is translated through a key-value mapping list before the base
 * activator is called. Start records the original index, and Stop acts only on recorded indexes,
 * except for -1, which clears every record and always stops. The mapping must be non-empty,
 * because every Start, Stop and AnimationDuration call goes through the lookup, and the lookup
 * throws otherwise. Stopping posts the stop state to the anticipator's first child instead of
 * using the base behaviour.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Awaiters;
using Monosyne.Content.SceneStates;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using XLog;
using static BRITEVEX.Machines.Slots.Components.ReferenceAnticipators.ReferenceAnticipatorsActivator;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    class MappedReferenceAnticipatorsActivator : ReferenceAnticipatorsActivator
    {
        /// <summary>
        /// For example, the pair (10, 3) makes icon 10 use icon 3's anticipator. The first pair
        /// with a matching key wins.
        /// </summary>
        private readonly List<KeyValuePair<int, int>> _anticipationIconIndexMapping;
        /// <summary>
        /// Holds the original, unmapped indexes that have been started. Each index appears once at
        /// most.
        /// </summary>
        private readonly List<int> _anticipatorIconIndexes;

        public MappedReferenceAnticipatorsActivator(List<KeyValuePair<int, int>> anticipationIconIndexMapping, Dictionary<int, ControlNode> referencedObjects, AnimationNameConvention animationConvention, ReferenceAnticipatorsRenderObject render, Vector2D offset) : base(referencedObjects, animationConvention, render, offset)
        {
            _anticipationIconIndexMapping = anticipationIconIndexMapping;
            _anticipatorIconIndexes = new List<int>();
        }

        public override void Stop(IReelActivatorParameters parameters)
        {
            // An index of -1 stops everything tracked, so the stop goes through even though
            // nothing specific was recorded.
            if (parameters.IconIndex == -1)
            {
                _anticipatorIconIndexes.Clear();
            }
            else if (!_anticipatorIconIndexes.Contains(parameters.IconIndex))
            {
                // Stopping an index that was never started, or was already stopped, does nothing.
                return;
            }

            // After a -1 stop the list is already empty, so this removal has no effect in that
            // case.
            _anticipatorIconIndexes.Remove(parameters.IconIndex);
            IReelActivatorParameters reelActivatorParameters = GetReelActivatorParameters(parameters);
            base.Stop(reelActivatorParameters);
        }

        public override void Start(IReelActivatorParameters parameters)
        {
            // Starting the same index twice keeps a single entry, so one Stop is enough to clear
            // it.
            if (!_anticipatorIconIndexes.Contains(parameters.IconIndex))
            {
                _anticipatorIconIndexes.Add(parameters.IconIndex);
            }
            
            IReelActivatorParameters reelActivatorParameters = GetReelActivatorParameters(parameters);
            base.Start(reelActivatorParameters);
        }

        public override float AnimationDuration(IReelActivatorParameters parameters)
        {
            IReelActivatorParameters reelActivatorParameters = GetReelActivatorParameters(parameters);
            return base.AnimationDuration(reelActivatorParameters);
        }

        protected override void DoStopAnticipator(IReelActivatorParameters parameters, ReelAnticipatorInfo? anticipator)
        {
            if (anticipator != null)
            {
                ((ControlNode)anticipator.Value.Anticipator.Children[0]).PostStateMachineEvent(AnimationConvention.GetStopStateName());
            }
        }

        private IReelActivatorParameters GetReelActivatorParameters(IReelActivatorParameters parameters)
        {
            var reelActivatorParameters = parameters;
            int mappedIconIndex = GetMappedAnticipationIconIndex(parameters.IconIndex);
        
            if (mappedIconIndex != parameters.IconIndex)
            {
                // A new parameters object is built only when the index actually changes. Otherwise
                // the caller's instance is passed through unchanged.
                reelActivatorParameters = new ReelActivatorParameters(parameters.ReelNumber, parameters.IconPosition, mappedIconIndex, parameters.AnimationNumber);
            }

            return reelActivatorParameters;
        }

        private int GetMappedAnticipationIconIndex(int iconIndex)
        {
            if (_anticipationIconIndexMapping == null || _anticipationIconIndexMapping.Count == 0)
            {
                // This throws for any call while the mapping is null or empty, even for indexes
                // that would not need mapping.
                throw new InvalidOperationException($"{nameof(MappedReferenceAnticipatorsActivator)} - AnticipationIconIndexMapping can't be null or empty.");
            }

            int resultIconIndex = iconIndex;
            int mappingPairIndex = _anticipationIconIndexMapping.FindIndex(pair => pair.Key == iconIndex);

            if (mappingPairIndex > -1)
            {
                resultIconIndex = _anticipationIconIndexMapping[mappingPairIndex].Value;
            }

            // Indexes without a matching key come back unchanged. For example, with only (10, 3),
            // icon 5 stays 5.
            return resultIconIndex;
        }
    }
}
