/*
 * Gives the shiny flow its own storage type; all behaviour is inherited from SetCompletedStorage,
 * and the constructor adds nothing.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Storage
{
	internal class ShinySetCompletedStorage : SetCompletedStorage, IShinySetCompletedStorage
	{
        public ShinySetCompletedStorage()
        {
        }
    }
}
