// Stand-in written from the program's callers: BRITEVEX.Contracts.UIFramework.View.CardsHistoryStateBuilder is used here but not held by this program.

namespace BRITEVEX.Contracts.UIFramework.View
{
    public partial class CardsHistoryStateBuilder
    {
    }
}
