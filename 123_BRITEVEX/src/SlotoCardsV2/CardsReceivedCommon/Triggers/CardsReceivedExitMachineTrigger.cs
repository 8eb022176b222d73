/*
 * Fires once when the player leaves a machine and the arena then becomes ready. It uses two
 * event-bus subscriptions. A machine Disposed event only sets a flag. The next ArenaReady event
 * fires the trigger if that flag is set, then clears the state and unsubscribes.
 * SubscribeOnMachine creates the subscriptions, and Enable restores them only if
 * SubscribeOnMachine was called and the trigger has not fired since.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
    internal class CardsReceivedExitMachineTrigger : ICardsReceivedExitMachineTrigger
    {
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// This is true from SubscribeOnMachine until the trigger fires. It lets Enable resubscribe
        /// after Disable without a new SubscribeOnMachine call.
        /// </summary>
        private bool _allowRestoreSubscription;
        private IDisposable[] _subscriptions;
        private bool _exitMachine;

        public CardsReceivedExitMachineTrigger(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        public string TriggerType => "CardsReceivedExitMachineTrigger";

        public event Action<string> Fired = delegate { };

        public void Enable()
        {
            if (_allowRestoreSubscription)
                SubscribeOnMachine();
        }

        public void Disable()
        {
            Unsubscribe();
        }

        public void SubscribeOnMachine()
        {
            // Returns early when already subscribed, so handlers are never registered twice.
            if (_subscriptions != null) return;

            _subscriptions = new[]
            {
                _eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Disposed", OnMachineExit),
                _eventBusService.SubscribeSimple("BRITEVEX.Arena", "ArenaReady", OnArenaReady)
            };
            _allowRestoreSubscription = true;
        }

        public void Unsubscribe()
        {
            _subscriptions?.DisposeAll();
            _subscriptions = null;
        }

        public void Dispose()
        {
            Unsubscribe();
        }

        private void OnMachineExit()
        {
            // Unsubscribe does not clear this flag, so a machine exit seen before Disable still
            // counts after Enable.
            _exitMachine = true;
        }

        private void OnArenaReady()
        {
            // An ArenaReady that does not follow a machine exit is ignored.
            if (!_exitMachine) return;

            Log.Info($"{TriggerType} fired.");
            _exitMachine = false;
            // After firing, Enable does nothing until SubscribeOnMachine is called again.
            _allowRestoreSubscription = false;

            Unsubscribe();
            // Fired is raised after unsubscribing, so handlers see the trigger already inactive.
            Fired(TriggerType);
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedExitMachineTrigger));
    }
}
