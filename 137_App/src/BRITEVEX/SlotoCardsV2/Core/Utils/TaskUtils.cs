using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Core.Utils
{
    /// <summary>
    /// The task helpers the album's files name as Core.Utils.TaskUtils from inside BRITEVEX.SlotoCardsV2 (where that
    /// name lands here): the completed task of the shared helpers, and a token source cancelled when a task completes.
    /// </summary>
    public static class TaskUtils
    {
        public static Task<object> CompletedTask => global::Core.Utils.TaskUtils.CompletedTask;

        public static CancellationTokenSource CancelOnTaskCompletedSource(Task task)
        {
            var source = new CancellationTokenSource();
            task.ContinueWith(_ => source.Cancel(), TaskContinuationOptions.ExecuteSynchronously);
            return source;
        }
    }
}
