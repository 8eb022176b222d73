// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.SetCompletion.Common.Storage.IShinySetCompletedStorage is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Storage
{
    public partial interface IShinySetCompletedStorage
    {
    }
}
