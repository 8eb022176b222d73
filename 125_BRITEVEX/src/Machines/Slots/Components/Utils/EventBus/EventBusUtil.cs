/*
 * Builds an event bus subscription whose generic payload type is chosen from an EventBusType
 * value, so a caller that only cares that an event arrived can pass a parameterless handler. Each
 * case subscribes with the matching type and discards the payload before calling the handler. The
 * returned IDisposable is what ends the subscription.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Slots.Components.Utils.EventBus
{
    public static class EventBusUtil
    {
        public static IDisposable CreateSubscription(IEventBusService eventBusService, EventBusType type, string topic,
            string eventName, Action handler)
        {
            switch (type)
            {
                case EventBusType.SimpleData:
                    return eventBusService.Subscribe<SimpleData>(topic, eventName, (SimpleData data) => handler());
                case EventBusType.Object:
                    return eventBusService.Subscribe<object>(topic, eventName, (object data) => handler());
                case EventBusType.Serializable:
                    return eventBusService.Subscribe<IDictionary<string, object>>(topic, eventName,
                        (IDictionary<string, object> data) => handler());
                case EventBusType.Integer:
                    return eventBusService.Subscribe<int>(topic, eventName, (int data) => handler());
                case EventBusType.String:
                    return eventBusService.Subscribe<string>(topic, eventName, (string data) => handler());
                case EventBusType.Boolean:
                    return eventBusService.Subscribe<bool>(topic, eventName, (bool data) => handler());
                case EventBusType.Double:
                    return eventBusService.Subscribe<double>(topic, eventName, (double data) => handler());
                // Any EventBusType value without a case here, including an integer cast to the
                // enum, throws rather than returning a subscription.
                default:
                    throw new ArgumentOutOfRangeException($"Type {type} is not supported!");
            }
        }
    }
}
