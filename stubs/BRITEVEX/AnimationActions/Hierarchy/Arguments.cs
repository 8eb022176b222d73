// Stand-in written from the program's callers: BRITEVEX.AnimationActions.Hierarchy.Arguments is used here but not held by this program.

namespace BRITEVEX.AnimationActions.Hierarchy
{
    public partial class Arguments
    {
    }
}
