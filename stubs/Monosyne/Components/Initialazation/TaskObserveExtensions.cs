// Stand-in for the engine's task helper that 048's grab-and-go router imports with Monosyne.Components.Initialazation:
// Observe on a task with a result lets it run on (a failure is logged, as SF.Common's Observe does) and gives the same
// task, so that the caller chains on it.
using System.Threading.Tasks;
using SF.Common;

namespace Monosyne.Components.Initialazation
{
    public static class TaskObserveExtensions
    {
        public static Task<T> Observe<T>(this Task<T> task)
        {
            task.RunTask();
            return task;
        }
    }
}
