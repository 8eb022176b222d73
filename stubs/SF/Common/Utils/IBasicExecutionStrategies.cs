// Stand-in for the framework's basic execution strategies (SF.Common.Utils.IBasicExecutionStrategies): a call's failure of
// any kind handled, which the execution strategies also offer (125/Dashes' momentum info casts them to it).
using System;
using System.Threading.Tasks;

namespace SF.Common.Utils
{
    public interface IBasicExecutionStrategies
    {
        /// <summary>The call; when it fails in a way the filter (if any) accepts, the handler is given the failure and the
        /// call answers defaultValue.</summary>
        Func<Task<T>> ExecuteOnException<T>(Func<Task<T>> func, Func<Exception, Task> handler, Func<Exception, bool> filter,
            T defaultValue);
    }

    public partial class ExecutionStrategies : IBasicExecutionStrategies
    {
        Func<Task<T>> IBasicExecutionStrategies.ExecuteOnException<T>(Func<Task<T>> func, Func<Exception, Task> handler,
            Func<Exception, bool> filter, T defaultValue) =>
            ExecuteOnException<Exception, T>(func, handler, filter, defaultValue);
    }
}
