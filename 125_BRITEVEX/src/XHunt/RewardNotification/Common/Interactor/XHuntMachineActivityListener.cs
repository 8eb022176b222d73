/*
 * Tracks slot machine state from event bus messages, so other code can tell whether the player is
 * idle and whether the current game is an adventure room. The constructor subscribes to four
 * events. Slot ready and slot disposed switch _slotReady, a spin start sets _spinning, and an
 * activity update stores the context and sets _spinning from it. BecomeIdle fires when a slot
 * becomes ready and when an update reports no slot activity. Dispose releases every subscription.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Shared.Machines.Dto;

namespace BRITEVEX.XHunt.RewardNotification.Common.Interactor
{
    public class XHuntMachineActivityListener : IXHuntMachineActivityListener, IDisposable
    {
        private readonly IEventBusService _busService;
        private readonly IGamesProvider _gamesProvider;
        private SlotActivityContext _activityContext;

        private bool _spinning;
        private bool _slotReady;

        private int _machineId;

        /// <summary>
        /// The subscription handles are kept only so that Dispose can release them.
        /// </summary>
        List<IDisposable> _subs = new List<IDisposable>();
        /// <summary>
        /// Starts with an empty handler, so the event can be raised without a null check.
        /// </summary>
        public event Action BecomeIdle = () => { };

        public XHuntMachineActivityListener(IEventBusService busService, IGamesProvider gamesProvider)
        {
            _busService = busService;
            _gamesProvider = gamesProvider;
            _subs.Add(_busService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
            _subs.Add(_busService.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", OnSlotReady));
            _subs.Add(_busService.Subscribe<SlotSpinDto>("BRITEVEX.Machines:MachinesActivity", "StartSpin", OnSpinStarted));
            _subs.Add(_busService.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", OnSpinEnded));
        }

        /// <summary>
        /// Returns false while a spin is running or no slot is ready. Otherwise it returns true if
        /// no activity context has arrived yet, or if the last context reports no slot activity.
        /// </summary>
        public bool IsIdle
        {
            get
            {
                if (_spinning || !_slotReady)
                    return false;
                return _activityContext == null || _activityContext.NoSlotActivity;
            }
        }

        public bool IsAdventureRoom => GetIsAdventureRoom();

        private void OnSlotReady(int gameId)
        {
            _machineId = gameId;
            _slotReady = true;
            // BecomeIdle fires here whatever the last context said, so a handler should check
            // IsIdle itself.
            BecomeIdle();
        }

        private void OnSlotDisposed()
        {
            // Only the ready flag is cleared. The machine id and the last activity context stay as
            // they were.
            _slotReady = false;
        }

        private void OnSpinStarted(SlotSpinDto dto)
        {
            _spinning = true;
        }

        private void OnSpinEnded(SlotActivityContext context)
        {
            _activityContext = context;
            // A spin start sets _spinning, and only an activity update can clear it again.
            _spinning = context.HasSpinActivity;
            if (context.NoSlotActivity)
                BecomeIdle();
        }

        public void Dispose()
        {
            _subs.DisposeAll();
        }

        private bool GetIsAdventureRoom()
        {
            // Without a ready slot the stored id may belong to a disposed machine, so the answer
            // is false.
            if (!_slotReady)
                return false;
            var game = _gamesProvider.GamesRepository.GetById(_machineId);
            // An id that the games repository does not know gives false rather than throwing.
            return game != null && game.IsAdventureRoom;
        }
    }
}
