/*
 * Pairs an event name with a payload stored as object, and reports TData, not the payload's
 * runtime type, as its Type.
 */
using System;

namespace EventBus.Events
{
    internal class BusEvent<TData> : IBusEvent
    {
        public string Name { get; }
        public Type Type => typeof(TData);
        public object Data { get; }

        public BusEvent(string name, TData data)
        {
            Name = name;
            Data = data;
        }
    }
}
