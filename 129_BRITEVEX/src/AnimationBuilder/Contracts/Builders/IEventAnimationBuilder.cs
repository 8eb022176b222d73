/*
 * Fluent counterparts of the event factory methods, each returning the builder for chaining.
 * Unlike the factory, SerializeAndPublishEvent lets eventData default to null.
 */
using System;
using EventBus.Events.Data;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IEventAnimationBuilder
    {
        IAnimationBuilder DispatchEvent(string eventName, object eventData = null);

		IAnimationBuilder SerializeAndPublishEvent(string eventName, IFastSerializable eventData = null, string topicName = null);

        IAnimationBuilder DispatchAndWaitEvent(string eventName, object eventData = null, bool dispatchOnEnd = true);
        
        /// <summary>
        /// TResponse must be IFastDeserializable with a parameterless constructor; func turns a
        /// response into an AbstractIntervalAction.
        /// </summary>
        IAnimationBuilder PublishRequestEvent<TResponse>(string eventName, IFastSerializable dto, string topicName = null,
	        Func<TResponse, AbstractIntervalAction> func = null) where TResponse : IFastDeserializable, new();
    }
}
