// Stand-in written from the program's callers: BRITEVEX.Contracts.Common.ITouchHook is used here but not held by this program.

namespace BRITEVEX.Contracts.Common
{
    public partial interface ITouchHook
    {
        void Add(dynamic exclusiveOne);
        void Cancel();
        event global::System.Action Canceled;
    }
}
