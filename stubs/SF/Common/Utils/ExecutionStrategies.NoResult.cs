// Stand-in for the framework's execution strategies (SF.Common.Utils.ExecutionStrategies), for a call with no result:
// when it fails in a way the app recovers from (see ExecutionStrategies), the handler runs instead of the failure.
using System;
using System.Threading.Tasks;

namespace SF.Common.Utils
{
    public partial class ExecutionStrategies
    {
        public Func<Task> ExecuteOnRecoverableException(Func<Task> func, Action handler) =>
            ExecuteOnRecoverableException(func, () =>
            {
                handler();
                return Task.CompletedTask;
            });
    }
}
