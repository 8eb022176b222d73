/*
 * Shape of an event as passed to subscriptions: its name, its payload type and the payload.
 */
using System;

namespace EventBus.Events
{
    internal interface IBusEvent
    {
        string Name { get; }
        Type Type { get; }
        object Data { get; }
    }
}
