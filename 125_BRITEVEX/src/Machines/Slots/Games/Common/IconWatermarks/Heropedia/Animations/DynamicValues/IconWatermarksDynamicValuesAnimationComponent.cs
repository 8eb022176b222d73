/*
 * Builds the dynamic values watermark animation. Watermark icons found on the reels are shown with
 * per-cell text from the dynamic text provider, play their value clip, and fly to a container
 * found in the view by the configured id. The result is one series: first hide and confirm events,
 * then the show stage, then the value stage, then the fly stage, then a landing event, and finally
 * a reset and dispose of the game field presenter. Each stage holds one parallel branch per game
 * field. IsConfigurationValid accepts only configurations that name a fly target id.
 */
using System.Collections.Generic;
using System.Linq;
using global::EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using SF.Common.View.Communication;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.Animations.DynamicValues
{
    using GameFieldPresenter = BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.GameFieldPresenter;
    public class IconWatermarksDynamicValuesAnimationComponent : IconWatermarksAnimationComponentBase<IconWatermarksDynamicValuesAnimationComponent.AssetServiceIconWatermarksFlyConfiguration>
    {
        private readonly IObservableViewContext _observableViewContext;
        private readonly global::EventBus.IEventBusService _eventBusService;
        private readonly IIconWatermarksDynamicTextProvider _dynamicTextProvider;

        public override string Type
        {
            get { return "DynamicValues"; }
        }

        public IconWatermarksDynamicValuesAnimationComponent(IObservableViewContext observableViewContext, 
                                                             IIconWatermarksDynamicTextProvider dynamicTextProvider, 
                                                             AnimationPlayerComponent animationPlayerComponent, 
                                                             global::EventBus.IEventBusService eventBusService,
                                                             IIconWatermarksDetectorsFacade iconWatermarksDetectorsFacade,
                                                             IIconWatermarksAnimationResourceProvidersFacade iconWatermarksResourceProviderFacade,
                                                             IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage,
                                                             IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy) : 
                                                                 base(animationPlayerComponent, 
                                                                      eventBusService,
                                                                      iconWatermarksDetectorsFacade, 
                                                                      iconWatermarksResourceProviderFacade,
                                                             iconWatermarksConfigurationStorage,
                                                                      iconWatermarksReelEngineProxy)
        {
            _observableViewContext = observableViewContext;
            _dynamicTextProvider = dynamicTextProvider;
            _eventBusService = eventBusService;
        }

        protected override AbstractIntervalAction GetAnimation(string watermarkKey, AssetServiceIconWatermarksFlyConfiguration configuration, IReadOnlyList<ReelLinePositionIconInfo> viewReelsWatermarkIconLocation, GameFieldPresenter gameFieldPresenter)
        {
            // The confirm data is built now, when the animation is built, so it carries the
            // response that is current at this moment rather than when the confirm action later
            // plays.
            var confirmWatermarkDto = PrepareConfirmWatermarkData();
            // Locations are grouped by game field index and materialized once, because all three
            // stage loops walk the same groups. For example, locations in fields 0, 0 and 1 give
            // two groups, so each stage has two parallel branches.
            var watermarkLocationGroupedByGameFieldIndex = viewReelsWatermarkIconLocation.GroupBy(info => info.GameFieldIndex).ToArray();
            var allAnimationsBuilder = SeriesActionBuilder.CreateActionBuilder();

            var showAnimationParallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var watermarkLocationGroupedByGameField in watermarkLocationGroupedByGameFieldIndex)
            {
                showAnimationParallelBuilder.Add(BuildShowAnimationForReelEngine(watermarkLocationGroupedByGameField, gameFieldPresenter));
            }

            // The hide and confirm events are published at the start of the first stage, before
            // the show animations. The hide lambda captures watermarkKey and the confirm lambda
            // captures the data prepared above.
            allAnimationsBuilder.Add(new BRITEVEX.AnimationActions.QuickSeriesAction(new FuncIntervalAction(() => _eventBusService.Publish("BRITEVEX.IconWatermarks", "HideIconWatermarks", watermarkKey), true),
                                                                              new FuncIntervalAction(() => _eventBusService.SerializeAndPublish("BRITEVEX.IconWatermarks", "ConfirmWatermarkByGuid", confirmWatermarkDto), true),
                                                                              showAnimationParallelBuilder.Build()));

            var valuesAnimationBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var watermarkLocationGroupedByGameField in watermarkLocationGroupedByGameFieldIndex)
            {
                valuesAnimationBuilder.Add(BuildValuesAnimationForReelEngine(watermarkLocationGroupedByGameField, gameFieldPresenter));
            }
            allAnimationsBuilder.Add(valuesAnimationBuilder.Build());

            var flyAnimationBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var watermarkLocationGroupedByGameField in watermarkLocationGroupedByGameFieldIndex)
            {
                flyAnimationBuilder.Add(BuildFlyAnimationForReelEngine(watermarkLocationGroupedByGameField, gameFieldPresenter, configuration));
            }
            allAnimationsBuilder.Add(flyAnimationBuilder.Build());

            // The landing event follows the fly stage. It is still added when no fly target is
            // found, because that stage then holds zero-length empty actions.
            allAnimationsBuilder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("BRITEVEX.IconWatermarks", "LastFlyIconWatermarkLanded"), true));

            // Reset and dispose are part of the returned action rather than done here, so they
            // happen only when that action runs to its end.
            allAnimationsBuilder.Add(gameFieldPresenter.FullReset());
            allAnimationsBuilder.Add(gameFieldPresenter.Dispose());

            return allAnimationsBuilder.Build();
        }

        protected override bool IsConfigurationValid(string watermarkKey, AssetServiceIconWatermarksFlyConfiguration configuration)
        {
            // Only the target id is checked; FlyDuration is accepted as it is, including zero.
            return !string.IsNullOrEmpty(configuration.FlyTargetId);
        }

        private AbstractIntervalAction BuildShowAnimationForReelEngine(IEnumerable<ReelLinePositionIconInfo> viewReelWatermarks, GameFieldPresenter gameFieldPresenter)
        {
            var animationBuilder = ParallelActionBuilder.CreateActionBuilder();

            // Each cell's text is fetched from the provider while building. Show and set-text then
            // run one after the other per cell, while all cells and the shared "static" clip run
            // side by side.
            foreach (var viewLocation in viewReelWatermarks)
            {
                var text = _dynamicTextProvider.GetWatermarkValue(viewLocation.GameFieldIndex, viewLocation.ReelIndex, viewLocation.LineIndex);
                var seriesBuilder = SeriesActionBuilder.CreateActionBuilder();
                seriesBuilder.Add(gameFieldPresenter.Show(string.Empty, viewLocation));
                seriesBuilder.Add(gameFieldPresenter.SetText(string.Empty, viewLocation, text));
                
                animationBuilder.Add(seriesBuilder.Build());
            }

            animationBuilder.Add(gameFieldPresenter.PlayAndWaitAll(string.Empty, "static", viewReelWatermarks.ToArray()));

            return animationBuilder.Build();
        }

        private AbstractIntervalAction BuildValuesAnimationForReelEngine(IEnumerable<ReelLinePositionIconInfo> viewReelWatermarksLocations, GameFieldPresenter gameFieldPresenter)
        {
            var seriesAnimationBuilder = SeriesActionBuilder.CreateActionBuilder();

            // The "anim" clip plays on all locations of this game field at once, and a series with
            // this single entry makes up the whole value stage for that field.
            seriesAnimationBuilder.Add(gameFieldPresenter.PlayAndWaitAll(string.Empty, "anim", viewReelWatermarksLocations.ToArray()));

            return seriesAnimationBuilder.Build();
        }

        private AbstractIntervalAction BuildFlyAnimationForReelEngine(IEnumerable<ReelLinePositionIconInfo> viewReelWatermarksLocations, GameFieldPresenter gameFieldPresenter, AssetServiceIconWatermarksFlyConfiguration configuration)
        {
            // The target is looked up by FlyTargetId in the current view once for each game field
            // group.
            var flyTarget = _observableViewContext.ViewContext.View.BfSearch<Monosyne.Scene.V3.ContainerNode>(configuration.FlyTargetId);

            if (flyTarget == null)
            {
                // A missing target yields a zero-length action, so the series goes on to the
                // landing event, reset and dispose without any fly.
                return new EmptyIntervalAction(0.0f);
            }

            var builder = ParallelActionBuilder.CreateActionBuilder();

            // The "fly" clip and the moves to the target run side by side, with one move per
            // location, each given FlyDuration.
            builder.Add(gameFieldPresenter.PlayAndWaitAll(string.Empty, "fly", viewReelWatermarksLocations.ToArray()));

            foreach (var watermarkLocation in viewReelWatermarksLocations)
            {
                builder.Add(gameFieldPresenter.MoveToPinCenter(string.Empty, watermarkLocation, flyTarget, configuration.FlyDuration));
            }

            return builder.Build();
        }

        private ConfirmWatermarkByGuidDto PrepareConfirmWatermarkData()
        {
            // Pairs the provider's watermarks guid with the client guid of the current response.
            return new ConfirmWatermarkByGuidDto
            {
                confirmWatermarkGuid = _dynamicTextProvider.GetWatermarksGuid,
                clientSpinGuid = CurrentResponse.ClientGuid
            };
        }

        /// <summary>
        /// Configuration read by this component: FlyTargetId names the container in the view that
        /// icons fly to, and FlyDuration is passed as the duration of every move.
        /// </summary>
        public class AssetServiceIconWatermarksFlyConfiguration : SF.Common.Dto.IDto
        {
            public string FlyTargetId { get; set; }
            public int FlyDuration { get; set; }
        }
    }
}
