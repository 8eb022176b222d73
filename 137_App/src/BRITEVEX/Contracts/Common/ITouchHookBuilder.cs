// Stand-in written from the program's callers: BRITEVEX.Contracts.Common.ITouchHookBuilder is used here but not held by this program.

namespace BRITEVEX.Contracts.Common
{
    public partial interface ITouchHookBuilder
    {
        global::BRITEVEX.Contracts.Common.ITouchHook Build(string arg0);
    }
}
