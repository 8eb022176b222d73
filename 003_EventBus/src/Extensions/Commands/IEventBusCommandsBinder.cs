/*
 * Contract for an object that lists command bindings, subscribes them all, and cancels them when
 * disposed.
 */
using System;
using System.Collections.Generic;

namespace EventBus.Extensions.Commands
{
    public interface IEventBusCommandsBinder : IDisposable
    {
        IEnumerable<CommandBinding> Bindings { get; }

        void BindAll();
    }
}
