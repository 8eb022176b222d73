/*
 * Shows the average bet in a top-panel text node found by configured id. The value comes from two
 * sources: the chips service state, fetched when the state machine's InitGame state exits, and
 * AverageBetDto messages of the configured type, subscribed to in OnStart. Either way the value is
 * rounded to the configured step and shown in shorthand, or the text is cleared when the value is
 * not positive. SetConfig must run before OnInitialize.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Api.Client.Requesters;
using Core.Utils;
using Monosyne.Components;
using Monosyne.Dev;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using Newtonsoft.Json;
using SF.Common.Utils;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Machines.Communication;
using BRITEVEX.Machines.Communication.ApiCommunication;
using BRITEVEX.Machines.Games.Game489.GameMania.AverageBet;
using BRITEVEX.Machines.Networking.Client.Requests;
using BRITEVEX.Machines.Networking.Events.ClientEvents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interfaces;
using BRITEVEX.Machines.Networking.Responses;
using BRITEVEX.Machines.Segment.Bl.EventListeners;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.LeapingCounter.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.Settings;
using BRITEVEX.Messaging;
using BRITEVEX.Networking;
using Messaging;

namespace BRITEVEX.Machines.Games.Game516.Slot.TopPanelAvgBet
{
    public class TopPanelAvgBetIndicationComponent : SlotComponentBase
    {
        private ControlNode _avgBetIndicationNode;

        private IRenvatraMessagingService _messagingService;

        /// <summary>
        /// Holds whichever source wrote last.
        /// </summary>
        private double _averageBet;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private readonly IChipsService _chipsService;
        private ISlotComponents516Configuration _configuration;

        public TopPanelAvgBetIndicationComponent(IRenvatraMessagingService messagingService,
            IChipsService chipsService)
        {
            _messagingService = messagingService;
            _chipsService = chipsService;
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            GameEnvironment.GameStateMachine.InitGame.Exited += UpdateAvgBetRestore;
            _avgBetIndicationNode =
                GameEnvironment.RootScene.BfSearch<ControlNode>(_configuration.AvgBetIndicationNodeId);
        }

        protected override async void OnStart()
        {
            base.OnStart();
            // OnStart returns at the await, and the handle is stored once Subscribe completes so
            // OnDispose can dispose it.
            _subscriptions.Add(await _messagingService.Messenger.Subscribe<AverageBetDto>(_configuration.AverageBetMessageType, OnReceivedAvgBetUpdateData));
        }

        protected override void OnStop()
        {
            // The InitGame handler is detached on stop, while the message subscription stays until
            // dispose.
            GameEnvironment.GameStateMachine.InitGame.Exited -= UpdateAvgBetRestore;
            base.OnStop();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _subscriptions.DisposeAll();
        }

        private void UpdateAvgBetRestore()
        {
            UpdateAverageBetBasedOnChipsCall(CurrentResponse, PreviousResponse);
        }

        private async void UpdateAverageBetBasedOnChipsCall(SpinResponseEx current, SpinResponseEx previous)
        {
            // GameId is sent as a string. Because this method is async void, the indicator updates
            // whenever the call returns, and a failed call is not reported back to
            // UpdateAvgBetRestore.
            ChipsDtoModel model = await _chipsService.GetState(GameId.ToString());
            _averageBet = model.AverageBet;
            UpdateAverageBetIndicatorValue(_averageBet);
        }

        private Task OnReceivedAvgBetUpdateData(global::Messaging.Message<AverageBetDto> response)
        {
            var payload = response.Payload;

            if (payload != null)
            {
                Log.Info("Received new message with updated prize pool values for average bet");

                // Only the first averageBet entry is used, and an empty collection throws here.
                _averageBet = payload.averageBet[0].averageBet;

                UpdateAverageBetIndicatorValue(_averageBet);
            }

            return TaskUtils.CompletedTask;
        }

        private void UpdateAverageBetIndicatorValue(double avgBet)
        {
            avgBet = RoundAvgBetValue(avgBet);
            // A zero or negative value after rounding clears the text. Positive values go to the
            // shorthand formatter with arguments 3 and 1.
            var avgBetAsText = avgBet > 0 ? avgBet.ToShorthandStringWithFractional(3, 1) : String.Empty;
            _avgBetIndicationNode.ChangeText(avgBetAsText);
        }

        /// <summary>
        /// Rounds to the nearest multiple of the configured step. For example, with a step of 100,
        /// 249 becomes 200 and 250 becomes 300. The halfway point is not truncated, so a
        /// step of 5 uses 2.5 as the halfway point.
        /// </summary>
        private double RoundAvgBetValue(double avgBet)
        {
            int roundingValue = _configuration.AvgBetRoundingValue;
            // Negative input: -30 with a step of 100 gives a remainder of -30, which is below 50,
            // so the result is 0. A step of 0 makes the remainder NaN, the result NaN, and the
            // displayed text empty.
            var reminder = avgBet % roundingValue;
            if (reminder < roundingValue / 2.0)
            {
                return avgBet - reminder;
            }
            else
            {
                return avgBet - reminder + roundingValue;
            }
        }
    }
}
