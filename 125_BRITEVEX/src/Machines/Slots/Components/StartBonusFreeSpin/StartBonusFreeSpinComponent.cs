/*
 * Answers the bonus free-spin start request on the event bus by queuing actions on a channel of
 * the animation player and awaiting that channel's end. The actions lock the bottom panel and
 * cheat area, ask the bonus game to start, run the bonus feature, resume the state machine from
 * idle, unlock the panel, and then park on a shared wait action. The wait is released when the
 * end-of-free-spins state is exited or when a bonus-game error arrives for the same guid. The
 * returned status reports any error recorded. Guid, error and channel are single fields, so one
 * request is tracked at a time.
 */
using EventBus;
using EventBus.Request.Subscribe;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Components.StartBonusFreeSpin.Dto;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using ReelsEngine.BaseGame;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using Monosyne.Actions;
using Monosyne.Ext;
using BRITEVEX.AnimationPlayer;

namespace BRITEVEX.Machines.Slots.Components.StartBonusFreeSpin
{
    public class StartBonusFreeSpinComponent : SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// Event bus subscriptions made in OnInitialize and disposed together in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Reused as the last action of every channel; Skip is reset to false at each request and
        /// set to true to let the channel finish.
        /// </summary>
        private readonly WaitAction _waitFreeSpinEnd;
        /// <summary>
        /// Guid of the request in flight, used to drop error events that belong to another bonus
        /// game.
        /// </summary>
        private string _bonusGameGuid;
        /// <summary>
        /// Null means no error so far; its emptiness decides FinishCorrectly.
        /// </summary>
        private string _errorMessage;
        private string _myChannel;

        public StartBonusFreeSpinComponent(
            IEventBusService eventBusService,
            AnimationPlayerComponent animationPlayerComponent)
        {
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _waitFreeSpinEnd = new WaitAction();
        }
        
        /// <summary>
        /// The end-of-free-spins hook is attached only between OnStart and OnStop, while the bus
        /// subscriptions live from OnInitialize to OnDispose.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // Bound to Exited of EndOfFreeSpins, so the wait is released once that state is left.
            GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited += OnEndOfFreeSpinsEntered;
        }

        protected override void OnStop()
        {
            GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited -= OnEndOfFreeSpinsEntered;
            base.OnStop();
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        private void OnEndOfFreeSpinsEntered()
        {
            _waitFreeSpinEnd.Skip = true;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // The handler's returned task supplies the BonusFreeSpinStatus sent back to the
            // requester.
            _subscriptions.Add(_eventBusService
                .SubscribeRequest<BonusGameDataDto, BonusFreeSpinStatus>(StartBonusFreeSpinEventBusData.BonusFreeSpinTopic,
                    StartBonusFreeSpinEventBusData.StartBonusFreeSpinEvent, StartBonusGame));

            // The four failure events share one handler and differ only in the message recorded,
            // which becomes ErrorMessage in the result.
            _subscriptions.Add(_eventBusService
                .Subscribe<BonusGameData>("BRITEVEX.BonusGame", "NoBonusGameStarted", (data) =>
                {
                    ErrorOnBonusStart(data, "NoBonusGameStarted");
                }));
            _subscriptions.Add(_eventBusService
                .Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameServiceUnavailable", (data) =>
                {
                    ErrorOnBonusStart(data, "BonusGameServiceUnavailable");
                }));
            _subscriptions.Add(_eventBusService
                .Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameCannotStart", (data) =>
                {
                    ErrorOnBonusStart(data, "BonusGameCannotStart");
                }));
            _subscriptions.Add(_eventBusService
                .Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameResourcesUnavailable", (data) =>
                {
                    ErrorOnBonusStart(data, "BonusGameResourcesUnavailable");
                }));
        }

        /// <summary>
        /// Ends the current run early by recording the message, releasing the wait and stopping the
        /// channel, so the await in StartBonusGame can complete. For example, an error for guid "B"
        /// while "A" runs changes nothing.
        /// </summary>
        private void ErrorOnBonusStart(BonusGameData data, string errorMessage)
        {
            if(_bonusGameGuid != data.Guid)
                return;

            _errorMessage = errorMessage;
            _waitFreeSpinEnd.Skip = true;
            _animationPlayer.StopChannel(_myChannel);
        }
        
        private async Task<BonusFreeSpinStatus> StartBonusGame(BonusGameDataDto bonusGameDataDto, 
            CancellationTokenSource token)
        {
            // LaunchMode arrives as an int and is cast straight to the enum, with no range check.
            var bonusGameData = new BonusGameData(bonusGameDataDto.Guid, bonusGameDataDto.SkinId, 
                bonusGameDataDto.Type, (BonusLaunchModes) bonusGameDataDto.LaunchMode);
            _bonusGameGuid = bonusGameDataDto.Guid;
            _errorMessage = null;

            // The channel name embeds the guid, so the lock messages and StopChannel all name this
            // request's channel; a later request overwrites the field.
            _myChannel = "BonusFreeSpin_" + bonusGameData.Guid;
            _waitFreeSpinEnd.Skip = false;
            
            // Actions are added in a fixed order: panel and cheat locks, bonus start, feature,
            // idle resume, unlocks, then the wait.
            _animationPlayer.AddInChannel(_myChannel, new FuncIntervalAction(() =>
            {
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", _myChannel);

            }, fireOnCopy: true));
            
            _animationPlayer.AddInChannel(_myChannel, new FuncIntervalAction(() =>
            {
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager", _myChannel);

            }, fireOnCopy: true));

            _animationPlayer.AddInChannel(_myChannel, new FuncIntervalAction(() =>
            {
                _eventBusService.Publish("BRITEVEX.BonusGame",
                    "PostponedStartBonusGame", bonusGameData);
            }, fireOnCopy: true));
            
            // Starts "BonusGameFeature" through the slot event dispatcher after the bonus game was
            // asked to start.
            _animationPlayer.AddInChannel(_myChannel, new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher, null));
            
            _animationPlayer.AddInChannel(_myChannel, new FuncIntervalAction(() =>
            {
                // StateMachineIdleResumeComponent listens for this topic and event and resumes the
                // state machine only while it is idle.
                _eventBusService.Publish("BRITEVEX.Machines:SlotActivities", 
                    "MachinesEventBusConstants.ResumeStateMachineFromIdle", String.Empty);

            }, fireOnCopy: true));

            _animationPlayer.AddInChannel(_myChannel, new FuncIntervalAction(() =>
            {
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", _myChannel);

            }, fireOnCopy: true));
            
            _animationPlayer.AddInChannel(_myChannel, new FuncIntervalAction(() =>
            {
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager", _myChannel);

            }, fireOnCopy: true));

            // Placed last, so the channel stays open after the unlocks until Skip is set by the
            // end-of-free-spins hook or by an error.
            _animationPlayer.AddInChannel(_myChannel, _waitFreeSpinEnd);
            
            _animationPlayer.PlayChannel(_myChannel);
            // Waits on the component's StopToken, not the token passed in with the request.
            await _animationPlayer.WaitForChannelFinished(_myChannel, StopToken);

            // Example: with no error, _errorMessage stays null, giving FinishCorrectly true and
            // ErrorMessage null; "BonusGameCannotStart" gives false with that message.
            var result = new BonusFreeSpinStatus()
            {
                ErrorMessage = _errorMessage,
                FinishCorrectly = string.IsNullOrEmpty(_errorMessage)
            };

            _myChannel = null;
            return result;
        }
    }
}
