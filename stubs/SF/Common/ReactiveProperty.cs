// Stand-in for the framework's observable value (SF.Common.ReactiveProperty<T>): Set changes the value and raises
// ValueChanged when it differs.
using System;
using System.Collections.Generic;

namespace SF.Common
{
    public class ReactiveProperty<T> : IReadOnlyProperty<T>
    {
        public ReactiveProperty(T value = default(T))
        {
            Value = value;
        }

        public T Value { get; private set; }

        public event Action<T> ValueChanged;

        public void Set(T value)
        {
            if (EqualityComparer<T>.Default.Equals(Value, value))
                return;
            Value = value;
            ValueChanged?.Invoke(value);
        }
    }
}
