/*
 * Creates actions that send events: a plain dispatch with optional object data, a serialized
 * publish to an optional topic, a dispatch that waits, and a request whose typed response can
 * yield a follow-up action.
 */
using System;
using EventBus.Events.Data;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IEventActionFactory
    {
        AbstractIntervalAction CreateDispatchEventAction(string eventName, object eventData = null);

		AbstractIntervalAction CreateSerializeAndPublishEventAction(string eventName, IFastSerializable eventData, string topicName = null);

        AbstractIntervalAction CreateDispatchAndWaitEventAction(string eventName, object eventData = null, bool dispatchOnEnd = true);

        /// <summary>
        /// TResponse must be IFastDeserializable with a parameterless constructor; func maps a
        /// response to an action and defaults to null.
        /// </summary>
        AbstractIntervalAction CreatePublishRequestAction<TResponse>(string eventName, IFastSerializable dto, string topicName = null, Func<TResponse, AbstractIntervalAction> func = null) 
	        where TResponse : IFastDeserializable, new();
    }
}
