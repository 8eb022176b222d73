/*
 * Shows a predicted average bet on the machine's panel. On an init transition it finds the text
 * node, loads the stored spin count and average bet through the chips API, draws the prediction at
 * once and subscribes to messages that replace those two numbers. The prediction adds the current
 * total bet, taken from BetInfoUpdated on the event bus, to the stored average as one more spin.
 * Transitions that end a spin animate the text to the new value, while bet changes redraw it
 * without animation.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Messaging;

using BRITEVEX.AnimationActions.Text;
using SF.Common.Utils;
using BRITEVEX.Chips.Net.API;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using Core;
using Core.Utils;
using XLog;

using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.AverageBet.Dto;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Messaging;
using BRITEVEX.EventBusExtensions.BetInfo;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Fsm;

namespace BRITEVEX.Machines.Slots.Components.AverageBet
{
    public class AverageBetPredictionComponent : SlotComponentBase
    {
        /// <summary>
        /// Set from outside before init: the message id to subscribe to, the text node id, the keys
        /// for spin count and average bet in both the chips data and the messages, and the keys
        /// requested from the chips API.
        /// </summary>
        public string MessageId;
        public string AverageBetTextId;
        public string SpinCountKey;
        public string AverageBetKey;
        public string[] ChipsAverageBetKeys;

        readonly IChipsApi _chipsApi;
        readonly IRenvatraMessagingService _messagingService;
        readonly IExecutionStrategies _executionStrategies;
        readonly IChannelControllable _animationPlayer;

        private static readonly Logger Log = LogManager.Default.GetLogger("AverageBetPredictionComponent");

        protected readonly IEventBusService _eventBusService;
        protected readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// Formats the shown number; SetFormatContainer can replace it, and both the instant and
        /// the animated redraw use the current one.
        /// </summary>
        protected RangeFormatContainer _rangeFormatContainer;
        protected MultilineBitmapTextNode _averageBetTxt;

        /// <summary>
        /// _averageBet and _spinCount hold the stored history; _currentTotalBet is the live bet
        /// that the formula adds to it.
        /// </summary>
        private double _averageBet;
        private double _prevAverageBet;
        private double _spinCount;
        private double _currentTotalBet;
        /// <summary>
        /// False until init succeeds; until then bet updates only record the bet, so nothing is
        /// drawn before the text node and history are loaded.
        /// </summary>
        private bool _initCompleted;

        public AverageBetPredictionComponent(
            IChipsApi chipsApi,
            IExecutionStrategies executionStrategies,
            IRenvatraMessagingService messagingService,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService)
        {
            this._chipsApi = chipsApi;
            this._executionStrategies = executionStrategies;
            this._messagingService = messagingService;
            this._animationPlayer = animationPlayerComponent.AnimationPlayer;
            this._eventBusService = eventBusService;

            this._rangeFormatContainer = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            this._subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Init handlers cover a plain start and recovery into free spins; the other
            // transitions mark a finished spin and animate the text.
            this.StateMachine.InitToIdle.Triggered += OnInitTriggered;
            this.StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            this.StateMachine.RegularSpinToIdle.Triggered += OnUpdatePanel;
            this.StateMachine.StopToBeginFreeSpin.Triggered += OnUpdatePanel;
            this.StateMachine.StopToScatter.Triggered += OnUpdatePanel;

            // Respin transitions exist only on the extended respin state machine, so they are
            // hooked up only when this cast succeeds.
            var sm = this.StateMachine as ExtendedRespinGameStateMachine<SpinResponseEx>;
            if (sm != null)
            {
                sm.InitToRespinsRecovery.Triggered += OnInitTriggered;
                sm.BeginRespinsToRespins.Triggered += OnUpdatePanel;
                sm.EndRespinsToIdle.Triggered += OnUpdatePanel;
            }
            
            // Bet changes arrive through the event bus; the subscription is kept so that OnDispose
            // can end it.
            this._subscriptions.Add(
                _eventBusService.Subscribe("BRITEVEX.Machines:MachinesActivity", "BetInfoUpdated",
                    (Action<DefaultTotalBetDto>) OnReceiveCurrentTotalBet));
        }
        
        public void SetFormatContainer(RangeFormatContainer formatContainer)
        {
            this._rangeFormatContainer = formatContainer;
        }

        protected override void OnDispose()
        {
            // Removes the same handlers OnInitialize added, including the respin ones behind the
            // same cast, then disposes every stored subscription.
            this.StateMachine.InitToIdle.Triggered -= OnInitTriggered;
            this.StateMachine.InitToFreeSpinRecovery.Triggered -= OnInitTriggered;
            this.StateMachine.RegularSpinToIdle.Triggered -= OnUpdatePanel;
            this.StateMachine.StopToScatter.Triggered -= OnUpdatePanel;
            this.StateMachine.StopToBeginFreeSpin.Triggered -= OnUpdatePanel;

            var sm = this.StateMachine as ExtendedRespinGameStateMachine<SpinResponseEx>;
            if (sm != null)
            {
                sm.InitToRespinsRecovery.Triggered -= OnInitTriggered;
                sm.BeginRespinsToRespins.Triggered -= OnUpdatePanel;
                sm.EndRespinsToIdle.Triggered -= OnUpdatePanel;
            }
            
            this._subscriptions.DisposeAll();
            this._subscriptions.Clear();
            base.OnDispose();
        }

        /// <summary>
        /// Hook for subclasses; it gets the raw stored average and the prediction on every text
        /// update.
        /// </summary>
        protected virtual void SendEventWithValue(double averageBet, double averageBetWithFormula) { }

        protected virtual double CalculateAverageBetWithFormula(double averageBet, double spinCount, double currentTotalBet)
        {
            // Treats the current bet as one more spin: an average of 100 over 9 spins with a bet
            // of 200 gives (900 + 200) / 10 = 110; with 0 spins the result is the bet itself.
            return (averageBet * spinCount + currentTotalBet) / (spinCount + 1);
        }

        /// <summary>
        /// async void: the caller gets no errors, and exceptions after the await are caught by the
        /// try below.
        /// </summary>
        protected async void OnInitTriggered(Event e)
        {
            _averageBetTxt = GameEnvironment.RootScene.BfSearch<MultilineBitmapTextNode>(AverageBetTextId);
            
            try
            {
                var dict = await RequestAverageBetData();
                this._spinCount = dict.ContainsKey(SpinCountKey) ? Convert.ToDouble(dict[SpinCountKey]) : 0;
                this._averageBet = dict.ContainsKey(AverageBetKey) ? Convert.ToDouble(dict[AverageBetKey]) : 0;
                // A forced update draws the first value without animation.
                UpdateAvgBetText(true);
                AddSubscriberForUpdateAverageBetMessages();
                // Set last, so a failure anywhere above keeps bet updates from redrawing the text.
                this._initCompleted = true;
            }
            catch (ArgumentNullException ex)
            {
                Log.Error("AverageBetPredictionComponent - Service not available", ex);
            }
            catch (Exception ex)
            {
                Log.Error("AverageBetPredictionComponent - Service sent not valid response",ex);
            }
        }

        private async System.Threading.Tasks.Task<Dictionary<string, object>> RequestAverageBetData()
        {
            // Requests the raw values named by ChipsAverageBetKeys for this GameId, wrapped in the
            // ReturnOnException and ReturnOnRecoverableException strategies.
            var data = await Exec.AsyncBlock<Dictionary<string, object>>(() => _chipsApi.GetRawDataByNativeName(ChipsAverageBetKeys, GameId)).With(func => _executionStrategies.ReturnOnException(func)).With(func => _executionStrategies.ReturnOnRecoverableException(func)).Build();
            return data;
        }
        private async void AddSubscriberForUpdateAverageBetMessages()
        {
            // The subscription is stored only after the await completes; from then on OnDispose
            // also ends the message feed.
            var subscription = await _messagingService.Messenger.Subscribe<AverageBetPredictionDto>(MessageId, OnReceivedAverageBetMessage);
            _subscriptions.Add(subscription);
        }

        private System.Threading.Tasks.Task OnReceivedAverageBetMessage(Message<AverageBetPredictionDto> response)
        {
            var payload = response.Payload;
            // A message without an averageBet array is ignored; otherwise both numbers are reset
            // to 0 first, so an id the message lacks leaves its number at 0.
            if (payload?.averageBet != null)
            {
                Log.Info("AverageBetPredictionComponent - Received new message with average bet");
                _spinCount = 0;
                _averageBet = 0;
                
                foreach (var item in payload.averageBet)
                {
                    if (item.id == SpinCountKey)
                        _spinCount = item.amount;
                    if (item.id == AverageBetKey)
                        _averageBet = item.amount;
                }
            }
            // The text is not redrawn here; the new numbers appear at the next finished spin or
            // bet change.
            return TaskUtils.CompletedTask;
        }

        private void UpdateAvgBetText(bool forceUpdate=false)
        {
            // Each redraw computes again from the stored history and the latest bet, so the two
            // may change in any order.
            var averageBetWithFormula = CalculateAverageBetWithFormula(_averageBet, _spinCount, _currentTotalBet);
            SendEventWithValue(_averageBet, averageBetWithFormula);
            UpdateTextValue(averageBetWithFormula, forceUpdate);
        }

        protected virtual void UpdateTextValueOnForceUpdate(double averageBet)
        {
            _averageBetTxt.ChangeText(_rangeFormatContainer.Format(averageBet));
        }
        
        protected void UpdateTextValue(double averageBet, bool forceUpdate = false)
        {
            if (forceUpdate)
            {
                UpdateTextValueOnForceUpdate(averageBet);
            }
            else
            {
                // Animates from the last shown value to the new one, using the current format
                // container.
                _animationPlayer.PlayInTemporaryChannel(
                    new AnimateTextProgressAction(_averageBetTxt, _prevAverageBet,
                        averageBet, 1800f, _rangeFormatContainer, true, false, true));
            }
            // Recorded in both branches, so the next animation starts from the value on screen.
            _prevAverageBet = averageBet;
        }

        private void OnReceiveCurrentTotalBet(DefaultTotalBetDto totalBetDto)
        {
            // Takes the full total bet from the DTO; the text is redrawn only after init has
            // completed.
            _currentTotalBet = totalBetDto.GetFullTotalBet();
            if (_initCompleted)
            {
                UpdateAvgBetText(true);
            }
        }

        private void OnUpdatePanel(Event obj)
        {
            UpdateAvgBetText();
        }
    }
}
