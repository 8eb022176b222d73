/*
 * Updates the stored starter kit user state from a given progress model.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    internal interface IStarterKitMilestonesProgressStateStorageMutator
    {
        void UpdateStorage(StarterKitUserStateModel progressModel);
    }
}
