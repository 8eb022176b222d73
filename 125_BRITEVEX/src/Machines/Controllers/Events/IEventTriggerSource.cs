using System;

namespace BRITEVEX.Machines.Controllers.Events
{
    /// <summary>
    /// Inverted version of IEventTrigger for components that send an event
    /// </summary>
    public interface IEventTriggerSource<in T>
    {
        /// <summary>
        /// T is contravariant, so a source for a base type can be used where a source for a derived
        /// type is expected.
        /// </summary>
        void Execute(T param);
    }

    /// <summary>
    /// The component that is able to trigger MF event
    /// </summary>
    public interface IEventTrigger<out T>
    {
        /// <summary>
        /// T is covariant, so a trigger for a derived type can be exposed as a trigger for its base
        /// type.
        /// </summary>
        event Action<T> EventToRaise;
    }
}
