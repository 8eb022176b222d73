/*
 * Drives the Smokin Rapid animations for regular spins on top of the data-driven base stages.
 * Initialization registers ShowGameManiaMeter for the init-to-idle transition and creates the
 * shared fly-coin builder. Before win lines, GameMania popups are shown and then the rapid icon
 * and fly animations run together. When a jackpot was won, the personal jackpot popup and a
 * mega-win popup event follow. Leaving a bonus first publishes "PersonalJackpots.CloseAllPopups",
 * the event the bottom panel locker uses to unlock, and then runs the base sequence.
 */
namespace BRITEVEX.Machines.Games.Game489.Animations
{
    using global::EventBus;
    using global::EventBus.Extensions;

    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    
    using Machines.Slots;
    using Machines.Slots.Components.PersonalJackpots;
    using Machines.Slots.Games.Common.Actions;
    using Machines.Slots.Games.Common.AnimationPlayer;
    using Machines.Slots.Games.Common.Actions.Builders;
    using Machines.Slots.Games.Common.ReelActions;
    
    using Machines.Networking.Model;
    using Machines.SlotEngine.ArtEngine.Core;
    using Machines.Games.Game489.MegaWin;
    using System.Collections.Generic;
    using Machines.Slots.Games.Common.DataDrivenAnimationComponents;

    public class SmokinRapidRegularAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private readonly IEventBusService _eventBusService;
        private readonly BRITEVEX.AnimationPlayer.Contracts.IChannelControllable _animationPlayer;
        /// <summary>
        /// Consulted while the before-win-lines sequence is built, both for whether a jackpot was
        /// won and for the popup animation.
        /// </summary>
        private readonly PersonalJackpotPopupAnimationComponent _jackpotPanelAnimationComponent;
        private SmokinRapidAnimationBuilderForAnimationComponent _animationBuilder;

        /// <summary>
        /// Read when OnInitialize creates the builder, so it must be assigned before
        /// initialization.
        /// </summary>
        public Dictionary<int, string> FsBonusTypeByMachineId;

        public SmokinRapidRegularAnimationComponent(
            PersonalJackpotPopupAnimationComponent jackpotPanelAnimationComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null) :
            base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _jackpotPanelAnimationComponent = jackpotPanelAnimationComponent;
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.GameEnvironment.GameStateMachine.InitToIdle.SetLazyAnimation(this.ShowGameManiaMeter);

            // The builder stays null until this runs, and the before-win-lines stage depends on
            // it.
            _animationBuilder = new SmokinRapidAnimationBuilderForAnimationComponent(GameEnvironment.SlotEventDispatcher, _eventBusService, this._animationPlayer, this.FsBonusTypeByMachineId);
        }

        private AbstractIntervalAction ShowGameManiaMeter()
        {
            var rootActions = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Added only when the event data carries "GameManiaFeature"; otherwise the
            // init-to-idle sequence is empty.
            rootActions.AddSetIfFeatureAvailable("GameManiaFeature", "GetGameManiaMeterProgression");

            return rootActions.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var rootActions = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            rootActions.AddSetIfFeatureAvailable("GameManiaFeature", "ShowGameManiaNotificationPopups");

            var paralelActions = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            // Here the rapid icon animation receives an action that enables the bottom panel,
            // where the bonus component passes an empty action.
            paralelActions.Add(this._animationBuilder.CreateRapidIconAnimation(FeaturesEventDto, this.GetEnableBottomPanelAction()));
            paralelActions.Add(this._animationBuilder.CreateFlyChiliAnimation(FeaturesEventDto));

            rootActions.Add(paralelActions.Build());

            // Checked when the sequence is built, not when it plays, so the jackpot steps are
            // included only if the win is known at build time.
            if (_jackpotPanelAnimationComponent.IsJackpotWon)
            {
                rootActions.Add(this._jackpotPanelAnimationComponent.ShowJackpotPopupAnimation(this.GetEnableBottomPanelAction()));

                // Show popup after open JackpotPanel
                rootActions.Add(new RunCommandAction(new Machines.Slots.Games.Common.Commands.DispatchEventCommand(this.GameEnvironment.SlotEventDispatcher, new ShowMegaWinPopupAfterJackpotEvent()), true));
            }

            return rootActions.Build();
        }

        protected override AbstractIntervalAction BuildBonusToIdleAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            IActionBuilder actions = SeriesActionBuilder.CreateActionBuilder();
            actions.Add(new FuncIntervalAction(() =>
            {
                // Closing the popups first lets listeners such as the bottom panel locker release
                // their lock before the base bonus-to-idle sequence runs.
                this._eventBusService.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            }, true));
            actions.Add(base.BuildBonusToIdleAnimation(currentResponse, previousResponse));

            return actions.Build();
        }
    }
}
