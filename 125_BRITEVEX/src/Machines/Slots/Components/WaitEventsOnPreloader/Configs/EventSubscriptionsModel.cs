/*
 * Ties one config entry to the subscriptions created for it, so a handler can find the entry's
 * wait subscription and its fail subscriptions and dispose them together.
 */
using System;

namespace BRITEVEX.Machines.Slots.Components.WaitEventsOnPreloader.Configs
{
    public class EventSubscriptionsModel
    {
        public WaitEventDto pair;
        public IDisposable waitEventSubscription;
        public IDisposable[] failEventSubscriptions;

        public EventSubscriptionsModel(WaitEventDto waitEventDto, IDisposable waitEvent, IDisposable[] failEvents)
        {
            pair = waitEventDto;
            waitEventSubscription = waitEvent;
            failEventSubscriptions = failEvents;
        }
    }
}
