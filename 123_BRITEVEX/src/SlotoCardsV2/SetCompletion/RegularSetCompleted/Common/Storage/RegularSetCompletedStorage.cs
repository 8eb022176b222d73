/*
 * Reuses SetCompletedStorage unchanged, exposed as its own type through the regular completed-set
 * storage interface.
 */
using JetBrains.Annotations;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Common.Storage
{
    [UsedImplicitly]
    internal class RegularSetCompletedStorage : SetCompletedStorage, IRegularSetCompletedStorage
    {
    }
}
