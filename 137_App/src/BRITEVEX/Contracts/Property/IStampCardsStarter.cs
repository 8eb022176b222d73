// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.IStampCardsStarter is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial interface IStampCardsStarter
    {
        dynamic GetStampCardsRewardController(global::SF.Common.View.ViewContext viewContext);
    }
}
