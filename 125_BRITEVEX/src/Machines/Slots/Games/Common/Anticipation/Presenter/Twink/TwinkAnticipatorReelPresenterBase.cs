/*
 * Flashes featured icons on reels as each reel reaches a trigger. StartAnim builds a game field
 * presenter over the anticipators scene resource, each reel call queues show, play and hide steps
 * for every icon, and EndAnim disposes the presenter. Init must run before StartAnim, because the
 * holder node and event dispatcher it stores are used to build the presenter and dispatch icon
 * events. If the resource is missing, _gameFieldPresenter stays null, and the reel and end calls
 * return zero-length empty actions. Subclasses choose which reel trigger leads into
 * EachReelAnimInternal and may narrow the icons through FilterIconInfos.
 */
using System;
using System.Linq;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Events.Data;
using Linq.Extras;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.EventBus;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.SlotEventDispatcher;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink
{
    public abstract class TwinkAnticipatorReelPresenterBase : IAnticipatorPresenter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(@"TwinkAnticipatorReelPresenterBase");

        private ContainerNode _featureHolder;
        private readonly string _anticipatorPattern;
        /// <summary>
        /// Null accepts every anticipator id; otherwise events whose id is not listed are skipped.
        /// </summary>
        protected readonly int[] _anticipatorsIds;
        protected GameFieldPresenter.GameFieldPresenter _gameFieldPresenter;
        protected ISlotEventDispatcher _eventDispatcher;

        /// <summary>
        /// Vibration is requested only when this flag is set and at least one anticipator list in
        /// the call had icons to flash.
        /// </summary>
        protected readonly bool _isWithVibration;

        /// <summary>
        /// The default pattern uses only the reel index ({2}) and icon id ({3}) from the format
        /// arguments that GetResourceKey supplies.
        /// </summary>
        protected TwinkAnticipatorReelPresenterBase(
            string anticipatorPattern = @"twink_reel_{2}_iconid_{3}",
            int[] anticipatorsIds = null,
            bool isWithVibration = false)
        {
            _isWithVibration = isWithVibration;
            _anticipatorPattern = anticipatorPattern;
            _anticipatorsIds = anticipatorsIds;
        }

        public void Init(BaseAnticipatorInitContext context)
        {
            // The cast throws InvalidCastException if the holder is not a ContainerNode.
            _featureHolder = (ContainerNode)context.AnticipatorHolder;
            _eventDispatcher = context.EventDispatcher;
        }

        public virtual AbstractIntervalAction StartAnim(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath("slot/anticipators/scene.object");
            if (resourceReference?.Instance != null)
            {
                // A new presenter is created on each StartAnim call, positioned from this
                // feature's PositionOnReelsDto and drawing resources from the loaded scene
                // instance.
                _gameFieldPresenter = new GameFieldPresenter.GameFieldPresenter(
                    new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                    _featureHolder,
                    new ReferenceResourceProvider(resourceReference.Instance));

                _gameFieldPresenter.Init();
            }
            else
            {
                Log.Info(@"resourceReference.Instance by path slot/anticipators/scene.object is null");
            }

            return new EmptyIntervalAction(0f);
        }

        public virtual AbstractIntervalAction EndAnim(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // Without a presenter nothing was shown, so there is nothing to dispose.
            if (_gameFieldPresenter == null)
            {
                return new EmptyIntervalAction(0f);
            }

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(_gameFieldPresenter.Dispose());

            return actionBuilder.Build();
        }

        protected virtual AbstractIntervalAction EachReelAnimInternal(
            int gameFieldIndex,
            int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext,
            IEventBusPublisher eventBusPublisher)
        {
            if (_gameFieldPresenter == null)
            {
                return new EmptyIntervalAction(0f);
            }

            var dto = (AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            // Different icons flash in parallel, while the steps for a single icon run in series.
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            var withVibration = false;
            foreach (var anticipationEvents in dto.AnticipationEventsOriginList)
            {
                // Each list in AnticipationEventsOriginList is read at stoppedReelIndex, so every
                // list must hold an entry for that reel.
                var anticipatorId = anticipationEvents[stoppedReelIndex].AnticipatorId;

                if (_anticipatorsIds != null && _anticipatorsIds.IndexOf(anticipatorId) == -1)
                {
                    continue;
                }

                var state = anticipationEvents[stoppedReelIndex].States[stoppedReelIndex];
                var iconInfos = FilterIconInfos(state.FeaturedIconInfos);
                var isDeactivate = state.LowLevelData.IsDeactivate;

                // An empty filtered icon list or a deactivated state skips this list without
                // setting the vibration flag.
                if (!iconInfos.Any() || isDeactivate)
                {
                    continue;
                }

                withVibration = true;

                foreach (var positionInfo in iconInfos)
                {
                    var resourceKey = GetResourceKey(anticipatorId, positionInfo);
                    // For one icon: show the twink at its position, hide the real icon, play
                    // "show" to the end, restore the icon, then hide the twink. With this order,
                    // the real icon is hidden only while the twink covers it.
                    var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();
                    seriesActionBuilder.Add(_gameFieldPresenter.Show(resourceKey, positionInfo));
                    seriesActionBuilder.Add(
                        new DispatchEventAction(
                            _eventDispatcher,
                            new IconInfosEvent(
                                @"HideIconOnReelEventId",
                                new []
                                {
                                    positionInfo
                                }),
                            true));
                    seriesActionBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(resourceKey, @"show"));
                    seriesActionBuilder.Add(
                        new DispatchEventAction(
                            _eventDispatcher,
                            new IconInfosEvent(
                                @"ShowIconOnReelEventId",
                                new[]
                                {
                                    positionInfo
                                }),
                            true));
                    seriesActionBuilder.Add(_gameFieldPresenter.Hide(positionInfo));

                    actionBuilder.Add(seriesActionBuilder.Build());
                }
            }

            // At most one vibration request is added per call, running in parallel with the icon
            // sequences, with VibrateType 4.
            if (withVibration && _isWithVibration)
            {
                actionBuilder.Add(
                    new PublishRequestAction<UnitSerializable>(
                        eventBusPublisher,
                        @"Vibration",
                        @"Vibrate",
                        new VibrateData
                        {
                            VibrateType = 4
                        }));
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// The default keeps every icon. An override that returns an empty array makes that
        /// anticipator list be skipped.
        /// </summary>
        protected virtual ReelLinePositionIconInfo[] FilterIconInfos(ReelLinePositionIconInfo[] featuredIconInfos)
        {
            return featuredIconInfos;
        }

        /// <summary>
        /// Format arguments: {0} anticipator id, {1} game field index, {2} reel index, {3} icon id.
        /// Example: the default pattern with reel 2 and icon 7 gives "twink_reel_2_iconid_7".
        /// </summary>
        protected string GetResourceKey(int anticipatorId, ReelLinePositionIconInfo positionInfo)
        {
            return string.Format(
                _anticipatorPattern,
                anticipatorId,
                positionInfo.GameFieldIndex,
                positionInfo.ReelIndex,
                positionInfo.IconId);
        }

        /// <summary>
        /// Implementations map each reel trigger either to EachReelAnimInternal or to an empty
        /// action.
        /// </summary>
        public abstract AbstractIntervalAction EachReelAnim(
            int gameFieldIndex,
            int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger,
            IEventBusPublisher eventBusPublisher);
    }
}
