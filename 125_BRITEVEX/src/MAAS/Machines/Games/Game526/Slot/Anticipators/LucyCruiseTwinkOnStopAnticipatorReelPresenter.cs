/*
 * Plays anticipators over the icons of a stopped reel that briefly cover the reel icon and can
 * swap it for another icon. EachReelAnimInternal filters the stopped reel's anticipation events by
 * anticipator id, deactivation flag and FilterIconInfos. ShowAnticipator then builds one series
 * per icon: show the anticipator, hide the reel icon, play show, start idle, wait, optionally
 * replace the icon, reveal the reel icon and hide the anticipator. All icon series run in
 * parallel. EndAnim disposes the game field presenter, or returns an empty action when there is
 * none.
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
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Dtos;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Events;
using BRITEVEX.MAAS.Machines.Contracts;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Anticipators
{
    public class LucyCruiseTwinkOnStopAnticipatorReelPresenter : TwinkOnStopAnticipatorReelPresenter
    {
        /// <summary>
        /// Maps a reel icon id to the icon id it is replaced with after the anticipator has played;
        /// a null map turns replacement off for every icon.
        /// </summary>
        private readonly Dictionary<int, int> _replacements;

        public LucyCruiseTwinkOnStopAnticipatorReelPresenter(
            string anticipatorPattern = "twink_reel_{2}_iconid_{3}", 
            int[] anticipatorsIds = null, 
            bool isWithVibration = false, 
            Dictionary<int, int> replacements = null
            ) : base(anticipatorPattern, anticipatorsIds, isWithVibration)
        {
            _replacements = replacements;
        }

        public override AbstractIntervalAction EndAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            if (_gameFieldPresenter == null)
            {
                return new EmptyIntervalAction(0f);
            }

            return _gameFieldPresenter.Dispose();
        }

        void ShowAnticipator(IActionBuilder parallelBuilder, ReelLinePositionIconInfo[] featuredIconInfos, int anticipatorId)
        {
            // Passed to DelayAction after idle starts, so idle keeps playing for this long before
            // the icon is replaced and revealed.
            const int delay = 1000;
            foreach (var featuredIconInfo in featuredIconInfos)
            {
                var resourceKey = GetResourceKey(anticipatorId, featuredIconInfo);

                var seriesAction = SeriesActionBuilder.CreateActionBuilder();

                seriesAction.Add(_gameFieldPresenter.Show(resourceKey, featuredIconInfo));

                // The reel icon stays hidden while the anticipator covers it and is shown again
                // only near the end of this series.
                seriesAction.Add(new DispatchEventAction(_eventDispatcher, new IconInfosEvent("HideIconOnReelEventId", new[] { featuredIconInfo })));

                seriesAction.Add(_gameFieldPresenter.PlayAndWaitAll(resourceKey, "show"));
                seriesAction.Add(_gameFieldPresenter.PlayAll(resourceKey, "idle"));

                seriesAction.Add(new DelayAction(delay));

                // Replacement happens while the reel icon is still hidden, so the
                // ShowIconOnReelEventId dispatched next reveals the icon already replaced.
                TryReplaceIcon(seriesAction, featuredIconInfo);

                seriesAction.Add(new DispatchEventAction(_eventDispatcher, new IconInfosEvent("ShowIconOnReelEventId", new[] { featuredIconInfo })));
                // Each anticipator is hidden at the end of its own chain, after its reel icon is
                // visible again.
                seriesAction.Add(_gameFieldPresenter.Hide(featuredIconInfo));

                parallelBuilder.AppendBuilder(seriesAction);
            }
        }

        void TryReplaceIcon(IActionBuilder seriesAction, ReelLinePositionIconInfo positionInfo)
        {
            // Example: with replacements {5: 12}, an icon with id 5 adds a replacement event
            // turning that position into icon 12; any other id adds nothing to the series.
            if (_replacements != null && _replacements.ContainsKey(positionInfo.IconId))
            {
                seriesAction.Add(new DispatchEventAction(_eventDispatcher, new IconReplacementEvent(new List<IconReplacementDto>
                {
                    new IconReplacementDto(new [] { positionInfo }, _replacements[positionInfo.IconId])
                })));
            }
        }

        protected override AbstractIntervalAction EachReelAnimInternal(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext, EventBus.IEventBusPublisher eventBusPublisher)
        {
            if (_gameFieldPresenter == null)
            {
                return new EmptyIntervalAction(0f);
            }

            // Requires an AnticipationModelDto as the current feature view DTO, or the cast
            // throws.
            var anticipationDto = (AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var parallelAction = ParallelActionBuilder.CreateActionBuilder();
            bool hasAnticipator = false;

            foreach (var events in anticipationDto.AnticipationEventsOriginList)
            {
                var anticipatorId = events[stoppedReelIndex].AnticipatorId;

                // With no id list every anticipator passes; with a list, ids not in it are
                // skipped.
                if (_anticipatorsIds != null && _anticipatorsIds.IndexOf(anticipatorId) == -1)
                {
                    continue;
                }

                var state = events[stoppedReelIndex].States[stoppedReelIndex];

                var iconInfos = FilterIconInfos(state.FeaturedIconInfos);

                bool isDeactivate = state.LowLevelData.IsDeactivate;

                // Deactivated states and states whose icons are all removed by FilterIconInfos add
                // no chain and do not count toward vibration.
                if (iconInfos.Any() && !isDeactivate)
                {
                    hasAnticipator = true;

                    ShowAnticipator(parallelAction, iconInfos, anticipatorId);

                    continue;
                }
            }

            // Published once per reel call at most, alongside the anticipator chains, and only
            // when vibration is enabled.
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
