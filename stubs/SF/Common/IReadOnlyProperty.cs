// Stand-in for the framework's observable value, read side (SF.Common.IReadOnlyProperty<T>): its value and a change event.
using System;

namespace SF.Common
{
    public interface IReadOnlyProperty<T>
    {
        T Value { get; }

        /// <summary>Whether a value was given (at creation or by a change).</summary>
        bool HasValue { get; }

        /// <summary>Raised with the new value when it changes.</summary>
        event Action<T> ValueChanged;
    }
}
