// Stand-in for the framework's machine activity listener (BRITEVEX.Viper.Extensions.MachineActivityListener.Presenter): a
// presenter that completes once no machine is busy: at once when none is, else when the machine's spin, free spins,
// bonuses and popups are over (its slot activities updated with none left) or its slot is closed. MachineActivity keeps
// what the slots have told on the event bus ("BRITEVEX.Machines:MachinesActivity"/"SpinStarted",
// "BRITEVEX.Machines:SlotActivities"/"SlotActivitiesUpdated" and "SlotDisposed") since it was made.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Slots;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Viper.Extensions.MachineActivityListener.Presenter
{
    public class MachineActivityListenerPresenter : PresenterBase
    {
        private readonly MachineActivity _activity;

        public MachineActivityListenerPresenter(MachineActivity activity)
        {
            _activity = activity;
        }

        protected override Task OnInitialize()
        {
            _activity.BecameIdle += OnBecameIdle;
            if (!_activity.IsBusy)
                Complete();
            return Task.CompletedTask;
        }

        private void OnBecameIdle() => Complete();

        protected override void OnDispose()
        {
            _activity.BecameIdle -= OnBecameIdle;
        }
    }

    public class MachineActivity : IDisposable
    {
        private readonly List<IDisposable> _subscriptions;

        public MachineActivity(IEventBusService busService)
        {
            _subscriptions = new List<IDisposable>
            {
                busService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", () => IsBusy = true),
                busService.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", SlotActivitiesKeys.SlotActivitiesUpdated,
                    context => SetBusy(context.HasSlotActivity)),
                busService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", () => SetBusy(false))
            };
        }

        public bool IsBusy { get; private set; }

        public event Action BecameIdle = () => { };

        private void SetBusy(bool busy)
        {
            IsBusy = busy;
            if (!busy)
                BecameIdle();
        }

        public void Dispose()
        {
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
        }
    }
}
