// Stand-in for the framework's operation result contract (Core.IOperationResult<T>): completed with a result, or cancelled.
namespace Core
{
    public interface IOperationResult<out T>
    {
        bool IsCompleted { get; }
        bool IsCancelled { get; }
        T Result { get; }
    }
}
