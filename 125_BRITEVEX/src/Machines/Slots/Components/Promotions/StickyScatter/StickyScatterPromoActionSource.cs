/*
 * Builds the reel actions that turn one cell into a promotional sticky icon. It also brackets a
 * whole batch of such actions with start and end events on the slot event dispatcher, so listeners
 * can react around the transformation.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using SF.Meta;
using BRITEVEX.AnimationActions;
 using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;
using BRITEVEX.SlotEventDispatcher;
 using global::ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter
{
    class StickyScatterPromoActionSource
    {
        private readonly ReelEngine _reelEngine;
        private readonly ISlotEventDispatcher _slotEventDispatcher;

        public StickyScatterPromoActionSource(ReelEngine reelEngine, ISlotEventDispatcher slotEventDispatcher)
        {
            _reelEngine = reelEngine;
            _slotEventDispatcher = slotEventDispatcher;
        }

        /// <summary>
        /// The sticky animation and the draw-id changes run in parallel. With promoWildIconId 40,
        /// the animator plays transform id 41, while the cell's draw id is set to -1, held for
        /// beforeIconChangeDelay, and then set to the fake wild id 42. Position is (reel, line).
        /// </summary>
        public AbstractIntervalAction GetAnimationActions(StickyIconsAnimator stickyIconsAnimator, System.Tuple<int, int> position, int promoWildIconId, int promoScatterIconId, float beforeIconChangeDelay)
        {
            var stickyWildState = stickyIconsAnimator.CreateStickyAnimation(position.Item1, position.Item2, promoWildIconId + StickyScatterConstants.TransformIconIdShift, promoWildIconId, promoScatterIconId);

            var idleState = new SeriesAction(
                new ChangeReelIconDrawIdAction(_reelEngine, -1, position.Item1, position.Item2, false),
                new EmptyIntervalAction(beforeIconChangeDelay),
                new ChangeReelIconDrawIdAction(_reelEngine, promoWildIconId + StickyScatterConstants.FakeWildIdShift, position.Item1, position.Item2, false));

            return new ParallelInterval(stickyWildState, idleState);
        }

        /// <summary>
        /// The three actions run in series, so the end event is dispatched only after
        /// baseAnimations has completed.
        /// </summary>
        public AbstractIntervalAction WrapStickyActionsWithEvents(AbstractIntervalAction baseAnimations)
        {
            return new SeriesAction(
                new DispatchEventAction(_slotEventDispatcher, new SimpleEventWithId(StickyScatterConstants.PromoAnimStartEventId), true),
                baseAnimations,
                new DispatchEventAction(_slotEventDispatcher, new SimpleEventWithId(StickyScatterConstants.PromoAnimEndEventId), true)
            );
        }
    }
}
