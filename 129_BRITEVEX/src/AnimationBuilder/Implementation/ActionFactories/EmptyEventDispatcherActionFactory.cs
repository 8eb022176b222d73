/*
 * Placeholder event action factory that never builds an action. Every method throws
 * InvalidOperationException as soon as it is called, so an animation that asks for an event action
 * fails while it is being built, before playback starts.
 */
using System;
using EventBus.Events.Data;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class EmptyEventDispatcherActionFactory : IEventActionFactory
    {
        /// <summary>
        /// Arguments are ignored, including null or empty ones; the throw comes first in every
        /// case.
        /// </summary>
        public AbstractIntervalAction CreateDispatchEventAction(string eventName, object eventData = null)
        {
            throw new InvalidOperationException("EmptyEventDispatcherActionFactory is empty implementation for IEventActionFactory.");
        }

        public AbstractIntervalAction CreateSerializeAndPublishEventAction(string eventName, IFastSerializable eventData, string topicName = null)
        {
            throw new InvalidOperationException("EmptyEventDispatcherActionFactory is empty implementation for IEventActionFactory.");
        }

        public AbstractIntervalAction CreateDispatchAndWaitEventAction(string eventName, object eventData = null, bool dispatchOnEnd = true)
        {
            throw new InvalidOperationException("EmptyEventDispatcherActionFactory is empty implementation for IEventActionFactory.");
        }

        /// <summary>
        /// The TResponse constraint matches the interface; nothing is created or deserialized here.
        /// </summary>
        public AbstractIntervalAction CreatePublishRequestAction<TResponse>(string eventName, IFastSerializable dto, string topicName = null, Func<TResponse, AbstractIntervalAction> func = null) where TResponse : IFastDeserializable, new()
        {
            throw new InvalidOperationException("EmptyEventDispatcherActionFactory is empty implementation for IEventActionFactory.");
        }
    }
}
