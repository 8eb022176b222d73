// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Core.Utils.TaskUtils is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Core.Utils
{
    public partial class TaskUtils
    {
        public static dynamic CancelOnTaskCompletedSource(global::System.Threading.Tasks.Task timeoutTask) => default;
    }
}
