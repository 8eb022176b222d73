/*
 * A disposable subscription, keyed by event name and data type, that receives bus events through
 * Handle.
 */
using System;
using EventBus.Events;

namespace EventBus.Subscriptions
{
    internal interface ISubscriptionToken : IDisposable
    {
        string Name { get; } 
        Type Type { get; }
        void Handle(IBusEvent busEvent);
    }
}
