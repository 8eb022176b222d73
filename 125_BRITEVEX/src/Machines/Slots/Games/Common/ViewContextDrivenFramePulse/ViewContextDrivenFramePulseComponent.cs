/*
 * Supplies suspendable frame pulses tied to the game and global view contexts. A lock handler over
 * both contexts sets a shared flag through its first callback and clears it through its second.
 * Every pulser from GetPulser reads that flag to hold back ticks. The handler is built in
 * OnInitialize and subscribed only between OnStart and OnStop.
 */
using System;
using Monosyne;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse {
    public class ViewContextDrivenFramePulseComponent : SlotComponentBase, IViewContextDrivenFramePulseProvider {
        private ViewContextLockHandler _lockHandler;
        private bool _shouldSuspend;

        protected override void OnInitialize() {
            _lockHandler = new ViewContextLockHandler(
                () => _shouldSuspend = true,
                () => _shouldSuspend = false,
                new[] { (MachinesViewContext)GameViewContext, (MachinesViewContext)GlobalViewContext });
        }

        protected override void OnStart() {
            base.OnStart();
            _lockHandler.Subscribe();
        }

        protected override void OnStop() {
            _lockHandler.Unsubscribe();
            base.OnStop();
        }

        IFramePulse IViewContextDrivenFramePulseProvider.GetPulser(IFramePulse originalFramePulse, Func<bool> unsubscribeCondition) {
            return new SuspendableFramePulse(originalFramePulse, () => _shouldSuspend, unsubscribeCondition);
        }
    }
}
