// Stand-in written from the program's callers: BRITEVEX.Contracts.UIFramework.View.CardsHistoryUrlResolver is used here but not held by this program.

namespace BRITEVEX.Contracts.UIFramework.View
{
    public partial class CardsHistoryUrlResolver
    {
    }
}
