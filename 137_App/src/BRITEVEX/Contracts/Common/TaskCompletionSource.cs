// Stand-in written from the program's callers: BRITEVEX.Contracts.Common.TaskCompletionSource is used here but not held by this program.

namespace BRITEVEX.Contracts.Common
{
    public partial class TaskCompletionSource
    {
        public virtual void SetResult() { }
        public virtual dynamic Task { get; set; }
    }
}
