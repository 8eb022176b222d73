// Stand-in written from the program's callers: BRITEVEX.Promotions.Contracts.View.XpProgressColor is used here but not held by this program.

namespace BRITEVEX.Promotions.Contracts.View
{
    public partial class XpProgressColor
    {
    }
}
