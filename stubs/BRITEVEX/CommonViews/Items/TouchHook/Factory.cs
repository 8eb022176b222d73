// Stand-in written from the program's callers: BRITEVEX.CommonViews.Items.TouchHook.Factory is used here but not held by this program.

namespace BRITEVEX.CommonViews.Items.TouchHook
{
    public partial class Factory
    {
    }
}
