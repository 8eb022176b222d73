/*
 * Adapts the base regular-spin animation component to Rapid Chili by combining the shared
 * rapid-icon and flying-chili sequences, starting the bonus-game feature, and reacting to the
 * bonus game's event-bus messages. OnInitialize creates the shared builder, registers a lazy
 * Init-to-Idle animation, and subscribes to five "BRITEVEX.BonusGame" events. Each of those
 * handlers ignores messages whose type differs from this machine's bonus type. The Init-to-Idle
 * animation disables the bottom panel, waits for a personal-jackpot bonus restore request to
 * finish, and then starts the bonus game. When the bonus game reports free spins, the handler
 * rewrites the current response's free-spin data and game fields.
 */
using System;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Newtonsoft.Json.Linq;
using ReelsEngine.BaseGame;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game447.Slot.AnimationComponents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
// using BRITEVEX.Machines.Slots.Games.Common.Machines.Contexts.StateMachine; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Contracts.Arena;

namespace BRITEVEX.Machines.Games.Game447.Slot.AnimationComponents
{
    public class RapidChiliRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Must be set before OnInitialize, because the builder captures it there. GetBonusGameType
        /// also reads it on every message.
        /// </summary>
        public Dictionary<int, string> FsBonusTypeByMachineId;

        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// Holds this component's own bonus-game subscriptions. The builder keeps its popup
        /// subscription separately.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        private RapidChiliAnimationBuilderForAnimationComponent _animationBuilder;

        /// <summary>
        /// Replaced each time the Init-to-Idle animation is built, and published as the payload of
        /// the restore request.
        /// </summary>
        private WaitAction _waitAction;

        public RapidChiliRegularSpinAnimationComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null
        ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
	        _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// The animation for InitToIdle is passed as a method, so it is built only when that
        /// transition needs it and reads CurrentResponse at that moment.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _animationBuilder = new RapidChiliAnimationBuilderForAnimationComponent(
                GameEnvironment.SlotEventDispatcher,
                _eventBusService,
                _animationPlayer,
                FsBonusTypeByMachineId);
            _animationBuilder.OnInitialize();

            StateMachine.InitToIdle.SetLazyAnimation(BuildInitToIdleAnimation);

            _subscriptions.Add(_eventBusService.Subscribe<object>(
                "BRITEVEX.BonusGame",
                "BonusGameFreeSpinsGiven",
                OnBonusGameFreeSpinsGiven));

            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>(
                "BRITEVEX.BonusGame",
                "NoBonusGameStarted",
                OnNoBonusGameStartedByType));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>(
                "BRITEVEX.BonusGame",
                "BonusGameEnded",
                OnBonusGameEnded));

            // The service-unavailable and resources-unavailable events share one handler, and both
            // lead back to the lobby.
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>(
                "BRITEVEX.BonusGame",
                "BonusGameServiceUnavailable",
                OnBonusGameServiceUnavailable));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>(
                "BRITEVEX.BonusGame",
                "BonusGameResourcesUnavailable",
                OnBonusGameServiceUnavailable));
        }

        /// <summary>
        /// The InitGame exit handler is attached in OnStart and detached in OnStop, not in
        /// initialize and dispose.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.InitGame.ParamedExited += OnInitGameExited;
        }

        protected override void OnStop()
        {
            StateMachine.InitGame.ParamedExited -= OnInitGameExited;
            base.OnStop();
        }

        /// <summary>
        /// First waits until "AnticipationChannel" stops. It then runs the base idle-to-request
        /// animation in parallel with waiting for the fly-chili channel, so a new request does not
        /// proceed while either is still playing.
        /// </summary>
        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            ICompositeActionBuilder sendRequestActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            sendRequestActionBuilder.Add(new WaitForChannelStopAction("AnticipationChannel",
                _animationPlayer));
            ICompositeActionBuilder idleSpinParallelActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            idleSpinParallelActionBuilder.Add(base.BuildIdleToMakeRequestAnimation());
            idleSpinParallelActionBuilder.Add(_animationBuilder.BuildWaitForChannels());
            sendRequestActionBuilder.Add(idleSpinParallelActionBuilder.Build());
            return sendRequestActionBuilder.Build();
        }

        /// <summary>
        /// Both responses are ignored. The disable action is applied only when the jackpot-panel
        /// feature is present.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToRegularSpinAnimation(
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            return _animationBuilder.CreateStopSpinAnimation(FeaturesEventDto, GetDisableBottomPanelAction());
        }

        /// <summary>
        /// After the base animation, the rapid-icon and fly-chili sequences are built in parallel,
        /// and the bonus-game feature is started only once both have been built and run.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            IActionBuilder result = SeriesActionBuilder.CreateActionBuilder();

            result.Add(base.GetFeatureAnimationBeforeWinLines());
            IActionBuilder expoAction = ParallelActionBuilder.CreateActionBuilder();
            expoAction.Add(
		            _animationBuilder.CreateRapidIconAnimation(
			            FeaturesEventDto,
		                GetEnableBottomPanelAction()
		            )
	            );
            expoAction.Add(
                _animationBuilder.CreateFlyChiliAnimation(FeaturesEventDto)
            );
            result.Add(expoAction.Build());

            result.Add(
                new StartFeatureAction(RapidChiliConstants.BonusGameFeatureIdentifier,
                    0,
                    GameEnvironment.SlotEventDispatcher)
            );

            return result.Build();
        }

        /// <summary>
        /// Subscriptions are disposed before the builder and before base.OnDispose.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            _animationBuilder.OnDispose();
            base.OnDispose();
        }

        /// <summary>
        /// A message for another bonus type returns early, so only this machine's bonus game can
        /// send the player back to the lobby.
        /// </summary>
        private void OnBonusGameServiceUnavailable(BonusGameData data)
        {
            if (data.Type != GetBonusGameType(GameId))
            {
                return;
            }
            new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher).Execute();
        }

        /// <summary>
        /// The request event carries the WaitAction itself, and the same WaitAction is a member of
        /// the ParallelInterval. The step is therefore tied to that wait, which the event's handler
        /// receives.
        /// </summary>
        private AbstractIntervalAction PersonalJackpotBonusGameRestoreWaitAction()
        {
            _waitAction = new WaitAction();
            return new ParallelInterval
            {
                new FuncIntervalAction(() =>
                {
                    _eventBusService.Publish("InternalSlot", RapidChiliConstants.TryRestorePersoalJackpotBonusGame, _waitAction);
                }, false),
                _waitAction
            };
        }

        /// <summary>
        /// The order is required: disable the panel, wait for the restore request, then start the
        /// bonus game with whatever CurrentResponse holds when the last step runs.
        /// </summary>
        private AbstractIntervalAction BuildInitToIdleAnimation()
        {
            ICompositeActionBuilder initToIdleActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            initToIdleActionBuilder.Add(GetDisableBottomPanelAction());
            initToIdleActionBuilder.Add(PersonalJackpotBonusGameRestoreWaitAction());
            initToIdleActionBuilder.Add(new FuncIntervalAction(() =>
            {
                _animationBuilder.StartBonusGame(CurrentResponse, GameId);
            }, false));
            return initToIdleActionBuilder.Build();
        }

        /// <summary>
        /// Only a regular spin coming out of InitGame sets the panel to "rs". Other spin kinds
        /// leave the panel's state unchanged here.
        /// </summary>
        private void OnInitGameExited(SpinResponseEx current, SpinResponseEx previous)
        {
            if (current.Spin.WasRegularSpin)
            {
                GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel").PostStateMachineEvent("rs");
            }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if the payload is not a
        /// BonusFreeSpinsRewardDataDto.
        /// </summary>
        private void OnBonusGameFreeSpinsGiven(object data)
        {
            BonusFreeSpinsRewardDataDto rewardData = (BonusFreeSpinsRewardDataDto)data;
            if (rewardData.BonusGameData.Type != GetBonusGameType(GameId))
            {
                return;
            }
            // The reward supplies the free-spin count and mode, while the response's current
            // initial win amount and free-spin amount are passed back in unchanged.
            ResponseModifier.Modify(
                CurrentResponse,
                new ModifyResponseDto
                {
                    ModifyFreeSpinData = new ModifyFreeSpin(rewardData.FreeSpins,
                        rewardData.FreeSpinMode,
                        CurrentResponse.InitialFsWinAmount,
                        CurrentResponse.FreeSpinsAmount,
                        0,
                        0)
                });

            // Replaces the first value of the GAME_FIELDS_FEATURE state with the reward's game
            // fields wrapped in a JArray.
            CurrentResponse.GetFeatureState("GAME_FIELDS_FEATURE").Values[0] =
                new NreNameValueItem
                {
                    name = "GAME_FIELDS",
                    value = new JArray(rewardData.GameFields)
                };
        }

        /// <summary>
        /// Re-enables the bottom panel and the area raised by EnableChaetArea when no bonus game of
        /// this type was started.
        /// </summary>
        private void OnNoBonusGameStartedByType(BonusGameData data)
        {
            if (data.Type != GetBonusGameType(GameId))
            {
                return;
            }
            MachinesEventAggregator.EnableBottomPanel.Raise();
            MachinesEventAggregator.EnableChaetArea.Raise();
        }

        /// <summary>
        /// Both areas are re-enabled only when the current spin is a start-game spin, but the state
        /// machine is resumed for every matching message.
        /// </summary>
        private void OnBonusGameEnded(BonusGameData data)
        {
            if (data.Type != GetBonusGameType(GameId))
            {
                return;
            }

            if (CurrentResponse.Spin.IsStartGame)
            {
                MachinesEventAggregator.EnableBottomPanel.Raise();
                MachinesEventAggregator.EnableChaetArea.Raise();
            }
            StateMachine.Resume();
        }
        /// <summary>
        /// Uses the same lookup order as the builder's StartBonusGame: the injected map if it is
        /// set, otherwise the constant map. A missing key throws KeyNotFoundException.
        /// </summary>
        private string GetBonusGameType(int gameId)
        {
            return FsBonusTypeByMachineId == null
                ? RapidChiliConstants.FsBonusTypeByMachineId[gameId]
                : FsBonusTypeByMachineId[gameId];
        }
    }
}
