// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.ISkippableAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial interface ISkippableAction
    {
    }
}
