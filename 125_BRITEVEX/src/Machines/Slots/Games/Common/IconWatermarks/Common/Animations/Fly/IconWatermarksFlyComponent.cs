/*
 * Builds and plays a "fly" watermark animation: the watermark badges found on the visible reels
 * are shown, bounced, then moved and resized onto a scene node named by the configuration, and
 * hidden once they land. The base class calls GetAnimation with the matching icon locations and a
 * game field presenter. The locations are split by game field index. All fields first show their
 * badges in parallel, then all fields fly their badges in parallel, and a full presenter reset
 * runs last. Landing events fire from inside the fly sequence so that listeners can react when the
 * first and the last badge arrive.
 */
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.Fly
{
    public class IconWatermarksFlyComponent : IconWatermarksAnimationComponentBase<IconWatermarksFlyComponent.IconWatermarksFlyAnimationConfiguration>
    {
        /// <summary>
        /// The base class keeps the bus privately as an IEventBusPublisher, so this class holds its
        /// own reference to publish from inside the actions it builds.
        /// </summary>
        private readonly IEventBusService _eventBusService;

        public IconWatermarksFlyComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            IIconWatermarksDetectorsFacade iconWatermarksDetectorsFacade,
            IIconWatermarksAnimationResourceProvidersFacade iconWatermarksResourceProviderFacade,
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage,
            IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy) :
            base(animationPlayerComponent, eventBusService, iconWatermarksDetectorsFacade, iconWatermarksResourceProviderFacade, iconWatermarksConfigurationStorage, iconWatermarksReelEngineProxy)
        {
            _eventBusService = eventBusService;
        }

        /// <summary>
        /// The base class compares this against each configuration's AnimationType, so only
        /// configurations whose type is "Fly" reach this component.
        /// </summary>
        public override string Type => "Fly";

        protected override AbstractIntervalAction GetAnimation(string watermarkKey, IconWatermarksFlyAnimationConfiguration configuration,
            IReadOnlyList<ReelLinePositionIconInfo> viewReelsWatermarkIconLocation, GameFieldPresenter.GameFieldPresenter gameFieldPresenter)
        {
            // The target is searched breadth-first from the root scene on every call, so it is
            // found again even if the scene changed since the configuration was stored.
            var destination = GameEnvironment.RootScene.BfSearch<ContainerNode>(configuration.FlyTargetId);

            if (destination == null)
            {
                // With no target node nothing flies, and the returned action only asks for the
                // watermarks to be hidden, so they do not stay on screen.
                return new FuncIntervalAction(() =>
                {
                    _eventBusService.Publish("BRITEVEX.IconWatermarks", "HideIconWatermarks", watermarkKey);
                });
            }

            // The base calls this only after it has checked that the list is non-empty, so index 0
            // exists. The list keeps the order of the response icons, so "first" and "last" mean
            // first and last in that order.
            var firstReelLinePositionIconInfo = viewReelsWatermarkIconLocation[0];
            var firstPosition = firstReelLinePositionIconInfo.Position;
            var lastReelLinePositionIconInfo = viewReelsWatermarkIconLocation[viewReelsWatermarkIconLocation.Count-1];
            var lastPosition = lastReelLinePositionIconInfo.Position;
            // For example, locations on fields 0, 0 and 1 give two groups, keyed 0 and 1, and each
            // group gets its own show and fly sub-animations.
            var groupsWatermarkIconLocation = viewReelsWatermarkIconLocation.ToList().GroupBy(info => info.GameFieldIndex).ToArray();
            var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();

            var parallelShowFlyActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var groupWatermarkIconLocation in groupsWatermarkIconLocation)
            {
                parallelShowFlyActionBuilder.Add(BuildShowAnimationForReelEngine(groupWatermarkIconLocation, gameFieldPresenter));
            }

            // The hide request is published just before the presenter shows its own copies of the
            // badges.
            seriesActionBuilder.Add(new QuickSeriesAction(
                new FuncIntervalAction(() => { _eventBusService.Publish("BRITEVEX.IconWatermarks", "HideIconWatermarks", watermarkKey);}),
                parallelShowFlyActionBuilder.Build()));

            var parallelFlyActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var groupWatermarkIconLocation in groupsWatermarkIconLocation)
            {
                // A group that holds neither the first nor the last location gets int.MinValue, so
                // its positions fail the comparison and it publishes no landing event.
                parallelFlyActionBuilder.Add(BuildFlyAnimationForReelEngine(configuration, viewReelsWatermarkIconLocation.Count,
                    groupWatermarkIconLocation.Key == firstReelLinePositionIconInfo.GameFieldIndex ? firstPosition : int.MinValue,
                    groupWatermarkIconLocation.Key == lastReelLinePositionIconInfo.GameFieldIndex ? lastPosition : int.MinValue,
                    groupWatermarkIconLocation, gameFieldPresenter, destination));
            }
            seriesActionBuilder.Add(parallelFlyActionBuilder.Build());
            // The reset runs only after every fly branch in every group has finished, because the
            // series waits for the parallel block.
            seriesActionBuilder.Add(gameFieldPresenter.FullReset());

            return seriesActionBuilder.Build();
        }

        protected override bool IsConfigurationValid(string watermarkKey, IconWatermarksFlyAnimationConfiguration configuration)
        {
            // A blank target id would make every run fall back to hide-only, so the base rejects
            // such a configuration and publishes InvalidConfiguration instead of storing it.
            return !string.IsNullOrEmpty(configuration.FlyTargetId);
        }

        private AbstractIntervalAction BuildShowAnimationForReelEngine(IEnumerable<ReelLinePositionIconInfo> viewReelWatermarks,
            GameFieldPresenter.GameFieldPresenter gameFieldPresenter)
        {
            var parallelAnimationBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var viewReelWatermarksLocation in viewReelWatermarks)
            {
                parallelAnimationBuilder.Add(gameFieldPresenter.Show(string.Empty, viewReelWatermarksLocation));
            }

            return parallelAnimationBuilder.Build();
        }

        private AbstractIntervalAction BuildFlyAnimationForReelEngine(IconWatermarksFlyAnimationConfiguration iconWatermarksFlyConfiguration, int watermarksAmount,
            int firstIconWatermarkLinearPosition, int lastIconWatermarkLinearPosition, IEnumerable<ReelLinePositionIconInfo> viewReelWatermarksLocations,
            GameFieldPresenter.GameFieldPresenter gameFieldPresenter, ContainerNode destinationObject)
        {
            // This uses the total count across all fields, not the size of this group.
            var isSingleIconWatermark = watermarksAmount == 1;
            // Each badge in a group starts FlyDelay later than the one before. With FlyDelay 100,
            // three badges start at 0, 100 and 200. The counter is local, so it starts again at 0
            // for each field.
            var animationDelay = 0;
            var parallelAnimationBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var viewReelWatermarksLocation in viewReelWatermarksLocations)
            {
                var seriesAnimationBuilder = SeriesActionBuilder.CreateActionBuilder();
                seriesAnimationBuilder.Add(new DelayAction(animationDelay));
                // The bounce scales up to BounceScalePercentage / 100. For example, 120 gives a
                // scale of 1.2 over BounceInDuration, and the next step returns it to 1.0 over
                // BounceOutDuration.
                seriesAnimationBuilder.Add(gameFieldPresenter.ScaleToTargetValue(string.Empty, viewReelWatermarksLocation,
                    new Vector2D(iconWatermarksFlyConfiguration.BounceScalePercentage / 100.0f, iconWatermarksFlyConfiguration.BounceScalePercentage / 100.0f), iconWatermarksFlyConfiguration.BounceInDuration));
                seriesAnimationBuilder.Add(gameFieldPresenter.ScaleToTargetValue(string.Empty, viewReelWatermarksLocation,
                    new Vector2D(1.0f, 1.0f), iconWatermarksFlyConfiguration.BounceOutDuration));
                var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
                // Moving and resizing run in parallel over the same FlyDuration, so the badge
                // reaches the target's position and size together.
                parallelActionBuilder.Add(gameFieldPresenter.MoveToPinCenter(string.Empty, viewReelWatermarksLocation,
                    destinationObject, iconWatermarksFlyConfiguration.FlyDuration));
                parallelActionBuilder.Add(gameFieldPresenter.SizeToPinCenter(string.Empty, viewReelWatermarksLocation,
                    destinationObject, iconWatermarksFlyConfiguration.FlyDuration));
                seriesAnimationBuilder.Add(parallelActionBuilder.Build());
                // Positions are compared by value; only the field holding the first or last badge
                // receives its real position.
                if (viewReelWatermarksLocation.Position == firstIconWatermarkLinearPosition)
                {
                    // The event carries the total badge count, so listeners know how many are
                    // still to land.
                    seriesAnimationBuilder.Add(new FuncIntervalAction(() =>
                    {
                        _eventBusService.SerializeAndPublish("BRITEVEX.IconWatermarks", "FirstFlyIconWatermarkLanded",
                            new FirstFlyIconWatermarkLandedDto { ItemsAmount = watermarksAmount });
                    }));
                }
                // With a single badge, the first and the last badge are the same one, so only the
                // first-landed event is sent.
                if (!isSingleIconWatermark && viewReelWatermarksLocation.Position == lastIconWatermarkLinearPosition)
                {
                    seriesAnimationBuilder.Add(new FuncIntervalAction(() =>
                    {
                        _eventBusService.PublishSimple("BRITEVEX.IconWatermarks", "LastFlyIconWatermarkLanded");
                    }));
                }
                // Each badge hides right after it lands and after any landing event, while later
                // badges may still be in flight.
                seriesAnimationBuilder.Add(gameFieldPresenter.Hide(viewReelWatermarksLocation));
                parallelAnimationBuilder.Add(seriesAnimationBuilder.Build());
                animationDelay += iconWatermarksFlyConfiguration.FlyDelay;
            }

            return parallelAnimationBuilder.Build();
        }

        /// <summary>
        /// Deserialised from the configuration's AnimationConfiguration JSON. The durations and the
        /// delay are ints passed as they are to the delay and presenter actions.
        /// </summary>
        public class IconWatermarksFlyAnimationConfiguration : SF.Common.Dto.IDto
        {
            public string FlyTargetId { get; set; }
            public int FlyDuration { get; set; }
            public int FlyDelay { get; set; }
            public int BounceInDuration { get; set; }
            public int BounceOutDuration { get; set; }
            public int BounceScalePercentage { get; set; }
        }
    }
}
