// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponentOld is used here but not held by this program.
// The older form of the data-driven regular spin animation: its line-animation extension points take no PlayAnimationContext.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    /// <summary>
    /// The base's line-animation methods take a PlayAnimationContext. The sealed overrides here
    /// store that context in a field and call context-free virtual overloads. Subclasses override
    /// those overloads, and the overloads hand the stored context back to the base.
    /// </summary>
    public class DataDrivenRegularSpinAnimationComponentOld : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Holds the context from the latest sealed-override call. It starts as a new context so
        /// that the context-free overloads still pass a non-null one if they run before either
        /// sealed override.
        /// </summary>
        private PlayAnimationContext _playAnimationContext = new PlayAnimationContext();

        public DataDrivenRegularSpinAnimationComponentOld(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        /// <summary>
        /// Sealed so that no subclass can skip storing the context. Subclasses override the
        /// overload without the context instead.
        /// </summary>
        protected sealed override AbstractIntervalAction BuildRegularLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse, PlayAnimationContext playAnimationContext, bool playGeneralWinAfterBonus = true)
        {
            // Must come before the forward, because the overload below reads this field when it
            // calls the base.
            _playAnimationContext = playAnimationContext;
            return BuildRegularLineAnimation(currentResponse, previousResponse, playGeneralWinAfterBonus);
        }

        protected sealed override AbstractIntervalAction BuildAutospinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse, PlayAnimationContext playAnimationContext)
        {
            _playAnimationContext = playAnimationContext;
            return BuildAutospinsLineAnimation(currentResponse, previousResponse);
        }

        protected virtual AbstractIntervalAction BuildRegularLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse, bool playGeneralWinAfterBonus = true)
        {
            // Passes the context stored by the most recent sealed-override call on this instance,
            // not one chosen per call.
            return base.BuildRegularLineAnimation(currentResponse, previousResponse, _playAnimationContext, playGeneralWinAfterBonus);
        }

        protected virtual AbstractIntervalAction BuildAutospinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            return base.BuildAutospinsLineAnimation(currentResponse, previousResponse, _playAnimationContext);
        }
    }
}
