// Stand-in for the framework's observable value (SF.Common.ReactiveProperty<T>): Set changes the value and raises
// ValueChanged when it differs; HasValue tells whether a value was given (at creation or by Set).
using System;
using System.Collections.Generic;

namespace SF.Common
{
    public class ReactiveProperty<T> : IReadOnlyProperty<T>
    {
        public ReactiveProperty()
        {
        }

        public ReactiveProperty(T value)
        {
            Value = value;
            HasValue = true;
        }

        public T Value { get; private set; }

        public bool HasValue { get; private set; }

        public event Action<T> ValueChanged;

        public void Set(T value)
        {
            HasValue = true;
            if (EqualityComparer<T>.Default.Equals(Value, value))
                return;
            Value = value;
            ValueChanged?.Invoke(value);
        }
    }
}
