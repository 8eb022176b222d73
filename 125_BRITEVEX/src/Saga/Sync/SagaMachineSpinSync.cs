/*
 * Lets callers await the end of the current slot spin. The constructor completes the first task,
 * so a wait before any spin returns at once. Each spin or free-spin start installs a fresh pending
 * task. A slot-activities update with no active bonuses and no popups left completes that task.
 * Dispose ends the three event-bus subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.EventBusExtensions.Slots;

namespace BRITEVEX.Saga.Sync
{
    public class SagaMachineSpinSync : IDisposable
    {
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private TaskCompletionSource<Unit> _syncTask = new TaskCompletionSource<Unit>();

        public SagaMachineSpinSync(IEventBusSubscriber eventBus)
        {
            _syncTask.TrySetResult(Unit.Nothing);
            _subscriptions.AddRange(new IDisposable[] {
                eventBus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", OnSpinStarted),
                eventBus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted", OnSpinStarted),
                eventBus.Subscribe<SlotActivityContext>(
                    "BRITEVEX.Machines:SlotActivities", 
                    "SlotActivitiesUpdated", 
                    OnSlotActivitiesUpdated
                )
            });
        }

        private void OnSpinStarted()
        {
            // The old task is completed before it is replaced, so anyone still waiting on an
            // earlier spin that never got a finishing update is released rather than left hanging.
            _syncTask.TrySetResult(Unit.Nothing);
            _syncTask = new TaskCompletionSource<Unit>();
        }

        public Task<Unit> WaitSpinEnded()
        {
            return _syncTask.Task;
        }

        private void OnSlotActivitiesUpdated(SlotActivityContext context)
        {
            // Both conditions must hold: a spin that ends in a bonus or leaves popups open stays
            // pending until a later update reports neither.
            if (!context.AreAnyBonusesActive && !context.AreAnyPopupsLeft)
                _syncTask.TrySetResult(Unit.Nothing);
        }

        public void Dispose()
        {
            _subscriptions.DisposeAll();
        }
    }
}
