// Written from the program's callers: the machines' WithCancellation (BRITEVEX.Machines.Utils), a wait on a task that ends when the
// token is cancelled (as a cancelled task). Only the wait ends: the task itself goes on (the bonus game controller's note).
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Utils
{
    public static class TaskCancellationExtensions
    {
        public static Task<T> WithCancellation<T>(this Task<T> task, CancellationToken token) => task.WaitAsync(token);

        public static Task WithCancellation(this Task task, CancellationToken token) => task.WaitAsync(token);
    }
}
