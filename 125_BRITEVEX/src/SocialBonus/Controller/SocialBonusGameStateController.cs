/*
 * Tracks whether each social bonus type is in progress and answers state requests on the event
 * bus. Join-accepted, bonus-won and bonus-step events each update one state entry through
 * UpdateState, which creates the entry on first use. For example, a win for type "A" creates it
 * with InProgress true, and a later step for "A" with GameOver true sets it to false.
 * Subscriptions are made in OnInitialize and released in OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Request.Subscribe;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.SocialBonus.Contracts;

namespace BRITEVEX.SocialBonus.Controller
{
    public class SocialBonusGameStateController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// These subscriptions are kept only so that OnDispose can release them.
        /// </summary>
        private readonly List<IDisposable> _eventSubscriptions = new List<IDisposable>();

        /// <summary>
        /// Keyed by bonus type. Entries are added the first time an event names a type and are
        /// never removed.
        /// </summary>
        private readonly Dictionary<string, SocialBonusState> _socialBonusStates = new Dictionary<string, SocialBonusState>();

        public SocialBonusGameStateController(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            _eventSubscriptions.Add(
                _eventBusService.SubscribeDeserializableData<SocialLiftRoomJoinAcceptedDto>("BRITEVEX.SocialLift",
                    "SocialLiftRoomJoinAccepted", OnSocialRoomJoinAccepted));
            _eventSubscriptions.Add(
                _eventBusService.SubscribeDeserializableData<SocialBonusStepData>("BRITEVEX.SocialBonus",
                    "SocialBonusStep", OnSocialBonusPlay));
            _eventSubscriptions.Add(
                _eventBusService.SubscribeDeserializableData<SocialBonusWonDto>("BRITEVEX.SocialBonus",
                    "SocialBonusWasWon", OnBonusGameTriggered));
            _eventSubscriptions.Add(
                _eventBusService.SubscribeRequest<SocialBonusStateRequest, SocialBonusState>("BRITEVEX.SocialBonus",
                    nameof(SocialBonusState), SocialBonusStateRequestHandler));
        }

        private void OnSocialRoomJoinAccepted(SocialLiftRoomJoinAcceptedDto dto)
        {
            UpdateState(dto.socialBonusType, state => state.InProgress = dto.bonusActive);
        }

        private void OnBonusGameTriggered(SocialBonusWonDto dto)
        {
            UpdateState(dto.BonusType, state => state.InProgress = true);
        }

        /// <summary>
        /// An unknown type gets a new state with InProgress false and an empty BonusType. A known
        /// type gets the stored instance itself, not a copy.
        /// </summary>
        private Task<SocialBonusState> SocialBonusStateRequestHandler(SocialBonusStateRequest request,
            CancellationTokenSource cancellationToken)
        {
            var socialBonusState = !_socialBonusStates.ContainsKey(request.BonusType)
                ? new SocialBonusState {BonusType = string.Empty} : _socialBonusStates[request.BonusType];
            return Task.FromResult(socialBonusState);
        }

        private void OnSocialBonusPlay(SocialBonusStepData stepData)
        {
            // A step sets the flag to the opposite of GameOver, so any step before the last one
            // keeps the bonus in progress.
            UpdateState(stepData.Type, state => state.InProgress = !stepData.GameOver);
        }

        private void UpdateState(string type, Action<SocialBonusState> updateFunc)
        {
            // Events whose type is null or empty change nothing and create no entry.
            if (string.IsNullOrEmpty(type))
            {
                return;
            }

            if (!_socialBonusStates.ContainsKey(type))
            {
                _socialBonusStates.Add(type, new SocialBonusState {BonusType = type});
            }

            updateFunc(_socialBonusStates[type]);
        }

        protected override void OnStart() { }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            _eventSubscriptions.DisposeAll();
        }
    }
}
