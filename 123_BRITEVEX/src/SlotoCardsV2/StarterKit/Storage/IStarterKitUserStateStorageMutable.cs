/*
 * Adds to the read-only starter kit user state storage a single method that takes a new state
 * model.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal interface IStarterKitUserStateStorageMutable : IStarterKitUserStateStorage
    {
        void UpdateUserState(StarterKitUserStateModel progressModel);
    }
}
