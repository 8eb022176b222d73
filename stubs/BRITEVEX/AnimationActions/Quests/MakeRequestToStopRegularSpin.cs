// Stand-in written from the program's callers: BRITEVEX.AnimationActions.Quests.MakeRequestToStopRegularSpin is used here but not held by this program.

namespace BRITEVEX.AnimationActions.Quests
{
    public partial class MakeRequestToStopRegularSpin
    {
    }
}
