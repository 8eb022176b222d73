/*
 * Holds a value together with a flag that records whether one was ever set. A default instance
 * reports no value and throws InvalidOperationException on read. Both the constructor and the
 * setter mark it set.
 */
using System;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public struct OptionalValue<T>
    {
        private T _value;

        public bool HasValue { get; private set; }

        public OptionalValue(T value)
        {
            _value = value;
            HasValue = true;
        }

        public T Value
        {
            get
            {
                if (HasValue)
                    return _value;

                throw new InvalidOperationException();
            }
            set
            {
                _value = value;
                HasValue = true;
            }
        }
    }
}
