/*
 * Turns spin responses into bus notifications. On slot init and on each MakeRequest state entry it
 * runs every activity predicate and publishes the five resulting flags. HandleEvent matches
 * incoming events by type against comparers, and a match runs an action that sets a flag on the
 * shared SpinActivityDto. That flag feeds the next evaluation and is cleared after each
 * spin-response publish.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates.Contract;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Slots.Components.Utils;
using XLog;
using Core.Controllers.Infra.Events;
using EventBus;
using BRITEVEX.EventBusExtensions.Params.MachineActivity;

namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification
{
    /// <summary>
    /// Publishes a spin-result summary to the "BRITEVEX.Machines:MachinesActivity" channel when a
    /// slot starts and after each spin response, then a coins event with the win and total bet.
    /// </summary>
    public class SpinActivityNotificationComponent : FeatureSlotComponentBase
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// One predicate per activity. Each result sets only its own flag, so the order in which
        /// they run does not change the output.
        /// </summary>
        private readonly Dictionary<SpinActivities, ISpinActivityEvaluatorPredicate> _spinActivityEvaluators;
        /// <summary>
        /// Comparers and actions share keys: an event whose type a comparer accepts runs the action
        /// stored under the same key.
        /// </summary>
        private readonly Dictionary<SpinActivities, EventTypeComparer> _spinActivityEventComparers;
        private readonly Dictionary<SpinActivities, System.Action<SpinActivityDto>> _spinActivityDtoOnEventActions;

        private readonly SpinActivityDto _spinActivityDto;

        public SpinActivityNotificationComponent(
            IEventBusPublisher eventBusPublisher,
            ReelEngineComponent reelEngineComponent,
            ArtEngineComponent artMainEngine = null) : base(reelEngineComponent, artMainEngine)
        {
            _eventBusPublisher = eventBusPublisher;
            _spinActivityDto = new SpinActivityDto();

            _spinActivityEvaluators = new Dictionary<SpinActivities, ISpinActivityEvaluatorPredicate>
            {
                { SpinActivities.IsFreeSpin, new IsFreeSpinPredicate() },
                { SpinActivities.IsBonus, new IsBonusPredicate() },
                { SpinActivities.IsFeatureJackpot, new IsFeatureJackpotPredicate() },
                { SpinActivities.IsMachineJackpot, new IsMachineJackpotPredicate() },
                { SpinActivities.IsProgressiveFinished, new IsProgressiveFinishedPredicate() },
            };

            _spinActivityEventComparers = new Dictionary<SpinActivities, EventTypeComparer>
            {
                {SpinActivities.IsProgressiveFinished, new EventTypeComparer(typeof(OldProgressiveFinishedEvent))},
            };

            _spinActivityDtoOnEventActions = new Dictionary<SpinActivities, System.Action<SpinActivityDto>>
            {
                {SpinActivities.IsProgressiveFinished, (dto) => { dto.IsProgressiveFinished = true; }},
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Subscribed in OnStart and removed in OnStop, so spin notifications flow only while
            // the component runs.
            StateMachine.MakeRequest.ParamedEntered += MachineRequestReceived;
        }

        protected override void OnStop()
        {
            StateMachine.MakeRequest.ParamedEntered -= MachineRequestReceived;
            base.OnStop();
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            // Slot init publishes only the result summary, with event name
            // StartSlotResponseReceived. It returns false without running the comparers or the
            // base handler.
            if (e is SlotStateInitEvent baseEvent)
            {
                SendMachineRequestData(baseEvent.CurrentResponse, "StartSlotResponseReceived");
                return false;
            }

            if (_spinActivityEventComparers != null && _spinActivityDtoOnEventActions != null)
            {
                foreach (var eventComparer in _spinActivityEventComparers)
                {
                    if (eventComparer.Equals(new KeyValuePair<SpinActivities, EventTypeComparer>()))
                        continue;
                
                    // A match only sets the DTO flag; the event still reaches the base handler
                    // afterwards.
                    if (eventComparer.Value != null
                        && eventComparer.Value.Compare(e)
                        && _spinActivityDtoOnEventActions.ContainsKey(eventComparer.Key))
                    {
                        _spinActivityDtoOnEventActions[eventComparer.Key].Invoke(_spinActivityDto);
                    }
                }
            }

            return base.HandleEvent(e);
        }

        private void MachineRequestReceived(SpinResponseEx current, SpinResponseEx previous)
        {
            // Runs even when current is null; the predicates are then skipped, so every flag is
            // false.
            SendMachineRequestData(current, "SpinResponseDataUpdated");

            // The coins event reads WinAmount and Bet, so it is published only for a non-null
            // response.
            if (current != null)
            {
                var spinResponseCoinsData = GenerateSpinCoinsEventData(current);
                _eventBusPublisher.Publish("BRITEVEX.Machines:MachinesActivity", "SpinResponseCoinsReceived",
                    spinResponseCoinsData);
            }

            // Resetting after both publishes lets a flag set by an event count for this response
            // only.
            _spinActivityDto.Reset();
        }

        private void SendMachineRequestData(SpinResponseEx current, string eventName)
        {
            var spinResponseResultData = GenerateSpinResultBusEventData(current);
            _eventBusPublisher.Publish("BRITEVEX.Machines:MachinesActivity", eventName, spinResponseResultData);
        }

        private EventBusExtensions.Slots.SpinResponseResultData GenerateSpinResultBusEventData(SpinResponseEx current)
        {
            // Each flag starts false and is ORed with whether the evaluator's key matches it. A
            // true predicate therefore sets only its own flag; e.g. only IsBonus true publishes
            // (false, true, false, false, false).
            bool isFreeSpin = false,
                isBonus = false,
                isFeatureJackpot = false,
                isMachineJackpot = false,
                isProgressiveFinished = false;

            foreach (var evaluator in _spinActivityEvaluators)
            {
                if (current != null && evaluator.Value.Evaluate(current, _spinActivityDto))
                {
                    isFreeSpin |= evaluator.Key == SpinActivities.IsFreeSpin;
                    isBonus |= evaluator.Key == SpinActivities.IsBonus;
                    isFeatureJackpot |= evaluator.Key == SpinActivities.IsFeatureJackpot;
                    isMachineJackpot |= evaluator.Key == SpinActivities.IsMachineJackpot;
                    isProgressiveFinished |= evaluator.Key == SpinActivities.IsProgressiveFinished;
                }
            }

            return new EventBusExtensions.Slots.SpinResponseResultData(
                isFreeSpin,
                isBonus,
                isFeatureJackpot,
                isMachineJackpot,
                isProgressiveFinished);
        }

        private SpinResponseCoinsData GenerateSpinCoinsEventData(SpinResponseEx current)
        {
            // Bet must be non-null. TotalBet is sent alongside WinAmount.
            return new SpinResponseCoinsData(current.WinAmount, current.Bet.TotalBet);
        }
    }
}
