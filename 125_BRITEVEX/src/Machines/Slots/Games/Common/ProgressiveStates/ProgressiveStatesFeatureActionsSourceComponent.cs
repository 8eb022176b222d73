/*
 * Base source of the progressive feature's start, per-state and end animations. Each method
 * returns a zero-length EmptyIntervalAction, so a subclass overrides only the phases it animates
 * and the rest add nothing to the sequence.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates
{
    public class ProgressiveStatesFeatureActionsSourceComponent : SlotComponentBase
    {
        public virtual AbstractIntervalAction GetStartAnimation(ProgressiveStatesFeatureDto progressiveStatesFeatureDto)
        {
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Receives one ProgressiveStateFeatureInfo at a time, alongside the whole DTO it belongs
        /// to.
        /// </summary>
        public virtual AbstractIntervalAction GetAnimation(ProgressiveStatesFeatureDto progressiveStatesFeatureDto, ProgressiveStateFeatureInfo progressiveStateFeatureInfo)
        {
            return new EmptyIntervalAction(0);
        }

        public virtual AbstractIntervalAction GetEndAnimation(ProgressiveStatesFeatureDto progressiveStatesFeatureDto)
        {
            return new EmptyIntervalAction(0);
        }
    }
}
