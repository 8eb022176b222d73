/*
 * Adapts the base free-spins animation component to Rapid Chili by adding the shared rapid-icon
 * and jackpot-panel sequences and by switching the personal-jackpot panel between its "fs" and
 * "rs" states. OnInitialize creates the shared builder from the public FsBonusTypeByMachineId map,
 * so that map has to be assigned before initialization. Leaving the BeginFreeSpins state posts
 * "fs" to the panel, leaving EndOfFreeSpins posts "rs", and recovery into free spins sets "fs"
 * directly. On the last free-spins round, the bottom-panel enable and disable actions are replaced
 * with empty ones.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
// using BRITEVEX.Machines.Slots.Games.Common.Machines.Contexts.StateMachine; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using System.Collections.Generic;
using Monosyne.Ext;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.Games.Game447.Slot.AnimationComponents
{
    public class RapidChiliFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        /// <summary>
        /// Read only once, in OnInitialize. A null value makes the builder fall back to the
        /// constant map.
        /// </summary>
        public Dictionary<int, string> FsBonusTypeByMachineId;

        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;

        private RapidChiliAnimationBuilderForAnimationComponent _animationBuilder;

        public RapidChiliFreeSpinsAnimationComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null
        ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        /// <summary>
        /// On the last free-spins round the panel is not disabled at reel stop. The builder also
        /// ignores the action unless the jackpot-panel feature is present.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            AbstractIntervalAction disableJackpotPanel = CurrentResponse.Spin.WasFreeSpinsLastRound
                ? new EmptyIntervalAction(0)
                : GetDisableBottomPanelAction();

            return _animationBuilder.CreateStopSpinAnimation(FeaturesEventDto, disableJackpotPanel);
        }

        /// <summary>
        /// The base animation runs first, then the rapid-icon sequence. The enable step is skipped
        /// on the last round so that it mirrors the disable step skipped in
        /// GetFeatureAnimationAfterReelsStop.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            IActionBuilder result = QuickSeriesActionBuilder.CreateActionBuilder();
            result.Add(base.GetFeatureAnimationBeforeWinLines());

            AbstractIntervalAction enableJackpotPanel = CurrentResponse.Spin.WasFreeSpinsLastRound
                ? new EmptyIntervalAction(0)
                : GetEnableBottomPanelAction();

            result.Add(_animationBuilder.CreateRapidIconAnimation(FeaturesEventDto, enableJackpotPanel));

            return result.Build();
        }

        /// <summary>
        /// base.OnInitialize runs first because GameEnvironment and StateMachine are used just
        /// after it.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _animationBuilder = new RapidChiliAnimationBuilderForAnimationComponent(
                GameEnvironment.SlotEventDispatcher,
                _eventBusService,
                _animationPlayer,
                FsBonusTypeByMachineId
            );
            _animationBuilder.OnInitialize();

            StateMachine.BeginFreeSpins.Exited += OnStartFreeSpins;
            StateMachine.EndOfFreeSpins.Exited += OnEndFreeSpins;
        }

        /// <summary>
        /// Handlers are detached and the builder is disposed before base.OnDispose, while
        /// StateMachine is still in use here.
        /// </summary>
        protected override void OnDispose()
        {
            StateMachine.EndOfFreeSpins.Exited -= OnEndFreeSpins;
            StateMachine.BeginFreeSpins.Exited -= OnStartFreeSpins;
            _animationBuilder.OnDispose();
            base.OnDispose();
        }

        /// <summary>
        /// The panel node is looked up when the action is built, but its state machine is fetched
        /// through the lambda when the state change runs.
        /// </summary>
        protected override AbstractIntervalAction BuildInitToFreeSpinRecovery()
        {
            ControlNode panel = GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel");
            return new ChangeStateAction("fs", () => panel.StateMachine, false);
        }

        /// <summary>
        /// Each handler looks up "personal_jackpots_panel" by id again on every call rather than
        /// caching the node.
        /// </summary>
        private void OnStartFreeSpins()
        {
            GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel").PostStateMachineEvent("fs");
        }

        private void OnEndFreeSpins()
        {
            GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel").PostStateMachineEvent("rs");
        }
    }
}
