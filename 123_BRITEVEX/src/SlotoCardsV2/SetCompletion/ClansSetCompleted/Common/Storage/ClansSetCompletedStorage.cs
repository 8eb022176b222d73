/*
 * Adds no behaviour to SetCompletedStorage; it only pairs that base class with the
 * IClansSetCompletedStorage interface.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Common.Storage
{
    internal class ClansSetCompletedStorage : SetCompletedStorage, IClansSetCompletedStorage
    {
        public ClansSetCompletedStorage()
        {
            
        }
    }
}
