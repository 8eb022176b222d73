// Stand-in for the framework's operation result (Core.OperationResult<T>): completed with a value, or empty when
// the operation was cancelled.
namespace Core
{
    public class OperationResult<T> : IOperationResult<T>
    {
        /// <summary>A cancelled operation: no value.</summary>
        public OperationResult()
        {
            IsCancelled = true;
        }

        public OperationResult(T value)
        {
            Value = value;
            IsCompleted = true;
        }

        public bool IsCompleted { get; }

        public bool IsCancelled { get; }

        public T Value { get; }

        /// <summary>The value (the name the controllers read it by).</summary>
        public T Result => Value;
    }
}
