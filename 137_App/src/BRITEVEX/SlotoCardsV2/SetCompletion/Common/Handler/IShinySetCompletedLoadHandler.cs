// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.SetCompletion.Common.Handler.IShinySetCompletedLoadHandler is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Handler
{
    public partial interface IShinySetCompletedLoadHandler
    {
    }
}
