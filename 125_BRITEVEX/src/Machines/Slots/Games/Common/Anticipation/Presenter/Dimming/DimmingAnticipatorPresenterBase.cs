/*
 * Turns anticipation results into dimming on or off by dispatching named dimming events through
 * the slot event dispatcher taken at Init. Subclasses pick which reel trigger calls
 * EachReelAnimInternal, which may dispatch "EnableDimmingEvent". The base EndAnim dispatches
 * "DisableDimmingEvent" whenever a dispatcher exists. Without Init, or with a null dispatcher,
 * every action here is empty.
 */
using Core.Controllers.Infra.Events;
using EventBus;
using Linq.Extras;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.SlotEventDispatcher;
using System;
using System.Linq;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Dimming
{
    public abstract class DimmingAnticipatorPresenterBase : IAnticipatorPresenter
    {
        /// <summary>
        /// Optional filter; null accepts every anticipator id.
        /// </summary>
        protected readonly int[] _anticipatorsIds;
        protected ISlotEventDispatcher _eventDispatcher;

        public void Init(BaseAnticipatorInitContext context)
        {
            _eventDispatcher = context.EventDispatcher;
        }

        public DimmingAnticipatorPresenterBase(int[] anticipatorsIds = null)
        {
            _anticipatorsIds = anticipatorsIds;
        }

        public abstract AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger,
            IEventBusPublisher eventBusPublisher);

        public virtual AbstractIntervalAction StartAnim(IFeatureBuilderViewInfo featureBuilderViewInfo,
           IActionFeatureContext actionFeatureContext)
        {
            return new EmptyIntervalAction();
        }

        public virtual AbstractIntervalAction EndAnim(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
        {
            if (_eventDispatcher == null)
                return new EmptyIntervalAction();
            return new DispatchEventAction(_eventDispatcher, new DimmingEvent("DisableDimmingEvent"), true);
        }

        protected virtual AbstractIntervalAction EachReelAnimInternal(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext, IEventBusPublisher eventBusPublisher)
        {
            // The cast runs before the dispatcher check, so a view DTO of another type throws even
            // when no dispatcher is set.
            var featureDto = (AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            if (_eventDispatcher == null)
                return new EmptyIntervalAction();

            // Each list holds events indexed by reel, and each event's States is read at the same
            // reel index, so stoppedReelIndex must be in range for both.
            foreach (var singleReelEvents in featureDto.AnticipationEventsOriginList)
            {
                int anticipatorId = singleReelEvents[stoppedReelIndex].AnticipatorId;
                // Example: with filter {2} and two lists whose entries for reel 3 have ids 1 and
                // 2, the first is skipped and the second is checked.
                if (_anticipatorsIds != null && _anticipatorsIds.IndexOf(anticipatorId) == -1)
                    continue;

                AnticipatorState anticipatorState = singleReelEvents[stoppedReelIndex].States[stoppedReelIndex];

                bool isDeactivate = anticipatorState.LowLevelData.IsDeactivate;

                // The first anticipator that has featured icons and is not deactivated enables
                // dimming. Later lists are not checked, so one call dispatches at most one event.
                if (anticipatorState.FeaturedIconInfos.Any() && !isDeactivate)
                {
                    return new DispatchEventAction(_eventDispatcher, new DimmingEvent("EnableDimmingEvent"), true);
                }
            }

            return new EmptyIntervalAction();
        }

        private static readonly Logger Log =
             LogManager.Default.GetLogger("DimmingAnticipatorPresenterBase");
    }
}
