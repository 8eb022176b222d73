/*
 * Tracks from event bus messages whether the slot machine is idle, and raises BecomeIdle when it
 * may have become so. SlotReady and SlotDisposed turn a ready flag on and off, and StartSpin sets
 * the spinning flag. SlotActivitiesUpdated stores the latest activity context and takes the
 * spinning flag from it. IsIdle combines these flags on demand. The constructor makes the
 * subscriptions and keeps them in a list that Dispose releases.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Shared.Machines.Dto;

namespace BRITEVEX.Trophies.Notifications.Interactor
{
    public class TrophiesMachineActivityInteractor : ITrophiesMachineActivityInteractor, IDisposable
    {
        private readonly IEventBusService _busService;
        private readonly List<IDisposable> _subs = new List<IDisposable>();

        private SlotActivityContext _activityContext;
        private bool _spinning;
        private bool _slotReady;

        public TrophiesMachineActivityInteractor(IEventBusService busService)
        {
            _busService = busService;

            _subs.Add(_busService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
            _subs.Add(
                _busService.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", OnSlotReady));
            _subs.Add(_busService.Subscribe<SlotSpinDto>("BRITEVEX.Machines:MachinesActivity",
                "StartSpin", OnSpinStarted));
            _subs.Add(_busService.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                OnSpinEnded));
        }

        /// <summary>
        /// BecomeIdle fires on SlotReady even while a spin or other activity is running, so a
        /// raised event does not guarantee that IsIdle is true.
        /// </summary>
        public event Action BecomeIdle = () => { };

        public bool IsIdle
        {
            get
            {
                if (_spinning || !_slotReady) return false;
                // A null context, meaning no SlotActivitiesUpdated has arrived yet, counts as no
                // activity. Example: slot ready, not spinning and NoSlotActivity true gives true.
                var result = _activityContext == null || _activityContext.NoSlotActivity;
                return result;
            }
        }

        private void OnSlotReady(int gameId)
        {
            _slotReady = true;
            BecomeIdle();
        }

        private void OnSlotDisposed()
        {
            _slotReady = false;
        }

        private void OnSpinStarted(SlotSpinDto dto)
        {
            _spinning = true;
        }

        private void OnSpinEnded(SlotActivityContext context)
        {
            _activityContext = context;
            // The spin flag is taken from the context, so a spin flagged by StartSpin is cleared
            // only here.
            _spinning = context.HasSpinActivity;

            if (context.NoSlotActivity)
            {
                BecomeIdle();
            }
        }

        public void Dispose()
        {
            _subs.DisposeAll();
        }
    }
}
