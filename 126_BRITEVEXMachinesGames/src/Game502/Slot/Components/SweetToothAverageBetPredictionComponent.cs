/*
 * Drives a scene node with the id "averageBet" between its "active" and "disabled" states and
 * shows or publishes average bet values on top of the base prediction component. OnInitialize
 * looks up the node, hooks bonus exit and general respin start and stop, and subscribes to a
 * coin-value topic whose values replace the shown average bet. Segmentation total-bet events for
 * the configured progressive bar segment queue a state change on a private animation channel and
 * play it before the event reaches the base handler. Configuration must be set before
 * OnInitialize, because the subscription and later event handling read it.
 */
using System;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Subscribe;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Chips.Net.API;
using BRITEVEX.Machines.Games.Game502.Slot.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.AverageBet;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Messaging;

namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
    using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
    public class SweetToothAverageBetPredictionComponent : AverageBetPredictionComponent
    {
        private const string ChannelId = "SweetToothAverageBetAnimationChannelId";
        private const string AverageBetNodeId = "averageBet";
        private const string AverageBetNodeActiveState = "active";
        private const string AverageBetNodeDisabledState = "disabled";

        private IChannelControllable _animationPlayer;
        public ISlotComponents502Configuration Configuration { get; set; }
        private ControlNode _averageBetNode;

        public SweetToothAverageBetPredictionComponent(
            IChipsApi chipsApi,
            IExecutionStrategies executionStrategies,
            IRenvatraMessagingService messagingService,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService
            ) : base(chipsApi, executionStrategies, messagingService, animationPlayerComponent, eventBusService)
        {
            // The player is taken once from the component, so every state change in this class
            // goes through the same channel.
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The node is looked up once here, but the ChangeStateAction lambdas only read its
            // StateMachine when the action runs.
            _averageBetNode = GameEnvironment.RootScene.FindById<ControlNode> (AverageBetNodeId);
            StateMachine.Bonus.Exited += OnInitFromBonus;
            // Respin start and stop both force the node to active, undoing any disabled state set
            // by a High segmentation event.
            GameEnvironment.SlotState.StartGeneralRespin += SetAverageBetNodeAsActive;
            GameEnvironment.SlotState.StopGeneralRespin += SetAverageBetNodeAsActive;
            // A published coin value goes straight to the text and the info board, bypassing the
            // base prediction.
            _subscriptions.Add(_eventBusService.Subscribe<double>(Configuration.SweetToothCoinValueTopic, Configuration.SweetToothCoinValueEvent, UpdateAverageBetForCoinGrab));
        }

        private void SetAverageBetNodeAsActive(SpinResponseEx obj)
        {
            _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(AverageBetNodeActiveState, () => _averageBetNode.StateMachine));
            _animationPlayer.PlayChannel(ChannelId);
        }

        protected override void UpdateTextValueOnForceUpdate (double averageBet)
        {
            // An average bet of exactly 0 clears the text instead of showing a formatted zero.
            TextHelpers.ChangeText (_averageBetTxt, averageBet == 0 ? string.Empty : _rangeFormatContainer.Format (averageBet));
        }

        protected override void OnDispose ()
        {
			StateMachine.Bonus.Exited -= OnInitFromBonus;
            GameEnvironment.SlotState.StartGeneralRespin -= SetAverageBetNodeAsActive;
            GameEnvironment.SlotState.StopGeneralRespin -= SetAverageBetNodeAsActive;
            base.OnDispose ();
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Events that are not segmentation changes for the configured segment go to the base
            // handler unchanged.
            if (!SegmentationTotalBetChangedEvent.TryGetSegmentState(e, Configuration.ProgressiveBarSegmentationId,
                out SegmentationTotalBetChangedState segmentState))
            {
                return base.HandleEvent(e);
            }

            // The node is looked up again on every event; if it is absent the method returns false
            // and the base handler is skipped.
            var averageBetNode = GameEnvironment.RootScene.FindById<ControlNode>(AverageBetNodeId);
            if (averageBetNode is null)
            {
                return false;
            }

            if (segmentState == SegmentationTotalBetChangedState.High)
            {
                // On a High state while the next spin is a respin and the last respin was flagged,
                // nothing is queued or played and the base handler is not called.
                if (CurrentResponse.Respin.NextSpinWillBeRespin && CurrentResponse.Respin.WasLastRespin)
                {
                    return false;
                }
                // High disables the node; every other segmentation state makes it active.
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(AverageBetNodeDisabledState, () => averageBetNode.StateMachine));
            }
            else
            {
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(AverageBetNodeActiveState,
                    () => averageBetNode.StateMachine));
            }

            _animationPlayer.PlayChannel(ChannelId);

            return base.HandleEvent(e);
        }

        /// <summary>
        /// The formula is a pass-through: spin count and current total bet are ignored, so 3.5 in
        /// gives 3.5 out.
        /// </summary>
        protected override double CalculateAverageBetWithFormula(double averageBet, double spinCount, double currentTotalBet) => averageBet;

        protected override void SendEventWithValue(double averageBet, double averageBetWithFormula)
        {
            // Only the first argument is published; the formula value is not sent.
            _eventBusService.Publish(Configuration.SweetToothTopic, Configuration.SweetToothAverageBetForInfoBoardEvent, averageBet);
        }
        
        private void OnInitFromBonus()
        {
            // Leaving the bonus state re-runs the base init path with an event that carries no
            // data.
            OnInitTriggered(new EmptyEvent());
        }

        private void UpdateAverageBetForCoinGrab(double value)
        {
            UpdateTextValue(value, true);
            // The same value is passed for both arguments, and only the first is published.
            SendEventWithValue(value, value);
        }
    }
}
