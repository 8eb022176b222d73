/*
 * Drives the Smokin Rapid animations for bonus spins by wrapping or replacing the data-driven base
 * stages. Initialization registers FirstFreeSpinsAnimation for the bonus-to-free-spins transition
 * and creates the shared fly-coin builder. The before-win-lines stage uses that builder to run the
 * rapid icon and fly animations together. After the general win lines it waits for the builder's
 * channels and then stops background sound, while the reels-stop and recovery stages put GameMania
 * meter and popup sets ahead of the base sequence. Each GameMania set is added only when the event
 * data carries "GameManiaFeature".
 */
namespace BRITEVEX.Machines.Games.Game489.Animations
{
    using System.Collections.Generic;
    using global::EventBus;
    using global::EventBus.Extensions;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    using Machines.Networking.Model;
    using Machines.Slots;
    using Machines.Slots.Games.Common.AnimationPlayer;
    using Machines.Slots.Games.Common.Actions.Builders;
    using Machines.SlotEngine.ArtEngine.Core;
    using Machines.Slots.Games.Common.DataDrivenAnimationComponents;
    using Machines.Slots.Games.Common.ReelActions;
    
    public class SmokinRapidBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        /// <summary>
        /// Passed to the builder during OnInitialize, so it has to be assigned before
        /// initialization; the builder gets whatever reference the field holds at that moment.
        /// </summary>
        public Dictionary<int, string> FsBonusTypeByMachineId;

        private readonly IEventBusService _eventBusService;

        private readonly BRITEVEX.AnimationPlayer.Contracts.IChannelControllable _animationPlayer;

        /// <summary>
        /// Null until OnInitialize; the win-line stages dereference it, so they rely on
        /// initialization having run first.
        /// </summary>
        private SmokinRapidAnimationBuilderForAnimationComponent _animationBuilder;

        public SmokinRapidBonusAnimationComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null) :
            base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.GameEnvironment.GameStateMachine.BonusToBeginFreeSpin.SetLazyAnimation(this.FirstFreeSpinsAnimation);

            _animationBuilder = new SmokinRapidAnimationBuilderForAnimationComponent(GameEnvironment.SlotEventDispatcher, _eventBusService, this._animationPlayer, this.FsBonusTypeByMachineId);
            // The builder's own initialization runs right after construction, before any stage can
            // use it.
            _animationBuilder.OnInitialize();
        }

        protected virtual AbstractIntervalAction FirstFreeSpinsAnimation(
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            // Hides the GameMania meter first, then plays the base class's after-win-lines feature
            // animation, in series.
            var rootActions = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            rootActions.AddSetIfFeatureAvailable("GameManiaFeature", "HideGameManiaMeter");
            rootActions.Add(this.GetFeatureAnimationAfterWinLines());

            return rootActions.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            IActionBuilder builder = SeriesActionBuilder.CreateActionBuilder();

            builder.Add(new ParallelInterval(
            _animationBuilder.CreateRapidIconAnimation(FeaturesEventDto, new EmptyIntervalAction(0f)),
            _animationBuilder.CreateFlyChiliAnimation(FeaturesEventDto)));

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();
            // The sound stop below is placed after this wait, so it fires only once the builder's
            // channel wait has finished.
            builder.Add(_animationBuilder.BuildWaitForChannels());

            builder.Add(new FuncIntervalAction(() =>
            {
                this._eventBusService.PublishSimple("InternalSlot", Slots.Components.Sounds.BackgroundSound.BackgroundSoundConstants.ForceStopSound);
            }, true));

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var popup = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Both GameMania sets run before the base class's reels-stop animation.
            popup.AddSetIfFeatureAvailable("GameManiaFeature", "ShowGameManiaNotificationPopups");
            popup.AddSetIfFeatureAvailable("GameManiaFeature", "GetGameManiaMeterProgression");

            popup.Add(base.GetFeatureAnimationAfterReelsStop());
            return popup.Build();
        }

        protected override AbstractIntervalAction BuildInitToBonusRecovery(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var rootActions = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Meter progression is requested before the inherited recovery sequence runs.
            rootActions.AddSetIfFeatureAvailable("GameManiaFeature", "GetGameManiaMeterProgression");

            rootActions.Add(base.BuildInitToBonusRecovery(currentResponse, previousResponse));

            return rootActions.Build();
        }
    }
}
