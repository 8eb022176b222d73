/*
 * Shows anticipator animations on the icons of a stopped reel and leaves them running until the
 * feature ends. For each anticipation event list, EachReelAnimInternal reads the entry for the
 * stopped reel. It skips anticipators outside the optional id filter and states that are
 * deactivated or have no icons left after filtering. The remaining icons go to ShowAnticipator,
 * which queues one show-then-idle chain per icon into a shared parallel builder. Vibration is
 * added once per reel if anything was shown. EndAnim disposes the game field presenter, which
 * removes what was shown. Both methods return an empty action when no presenter exists.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;
using Linq.Extras;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.EventBus;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.MAAS.Machines.Contracts;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Anticipators
{
    public class LucyCruiseBonusTwinkOnEnteringViewAnticipatorReelPresenter : TwinkOnEnteringViewAnticipatorReelPresenter
    {
        public LucyCruiseBonusTwinkOnEnteringViewAnticipatorReelPresenter(string anticipatorPattern = "twink_reel_{2}_iconid_{3}", int[] anticipatorsIds = null, bool isWithVibration = false) : base(anticipatorPattern, anticipatorsIds, isWithVibration)
        {
        }

        public override AbstractIntervalAction EndAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            if (_gameFieldPresenter == null)
            {
                return new EmptyIntervalAction(0f);
            }

            return new QuickSeriesAction(new List<AbstractIntervalAction> {_gameFieldPresenter.Dispose()}, true);
        }

        /// <summary>
        /// Each icon gets its own series: place the anticipator, play show to the end, then start
        /// idle. All series run side by side. There is no hide step, so the anticipators stay in
        /// idle until EndAnim disposes the presenter.
        /// </summary>
        void ShowAnticipator(IActionBuilder parallelBuilder, ReelLinePositionIconInfo[] featuredIconInfos, int anticipatorId)
        {
            foreach (var featuredIconInfo in featuredIconInfos)
            {
                var resourceKey = GetResourceKey(anticipatorId, featuredIconInfo);

                var seriesAction = SeriesActionBuilder.CreateActionBuilder();
                seriesAction.Add(_gameFieldPresenter.Show(resourceKey, featuredIconInfo));
                seriesAction.Add(_gameFieldPresenter.PlayAndWaitAll(resourceKey, "show"));
                seriesAction.Add(_gameFieldPresenter.PlayAll(resourceKey, "idle"));

                parallelBuilder.AppendBuilder(seriesAction);
            }
        }

        protected override AbstractIntervalAction EachReelAnimInternal(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext, EventBus.IEventBusPublisher eventBusPublisher)
        {
            if (_gameFieldPresenter == null)
            {
                return new EmptyIntervalAction(0f);
            }

            // The cast requires the current feature view DTO to be an AnticipationModelDto; any
            // other type throws InvalidCastException.
            var anticipationDto = (AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var parallelAction = ParallelActionBuilder.CreateActionBuilder();
            bool hasAnticipator = false;

            foreach (var events in anticipationDto.AnticipationEventsOriginList)
            {
                var anticipatorId = events[stoppedReelIndex].AnticipatorId;

                // A null id list accepts every anticipator. Otherwise, for example with ids {1,
                // 3}, an event whose anticipator id is 2 is skipped.
                if (_anticipatorsIds != null && _anticipatorsIds.IndexOf(anticipatorId) == -1)
                {
                    continue;
                }

                var state = events[stoppedReelIndex].States[stoppedReelIndex];

                var iconInfos = FilterIconInfos(state.FeaturedIconInfos);

                bool isDeactivate = state.LowLevelData.IsDeactivate;

                // Only a state that is not deactivated and still has at least one icon after
                // FilterIconInfos shows anticipators and marks the reel for vibration.
                if (iconInfos.Any() && !isDeactivate)
                {
                    hasAnticipator = true;
                    ShowAnticipator(parallelAction, iconInfos, anticipatorId);
                    continue;
                }
            }


            // Added at most once per call, in parallel with the anticipators, however many event
            // lists contributed icons.
            if (hasAnticipator && _isWithVibration)  
            {
                parallelAction.Add(new PublishRequestAction<UnitSerializable>(
                    eventBusPublisher,
                    "Vibration",
                    "Vibrate",
                    new VibrateData()
                    {
                        VibrateType = 4
                    }));
            }

            return parallelAction.Build();
        }
    }
}
