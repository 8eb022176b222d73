/*
 * Passes each given user-state model unchanged to UpdateUserState of the mutable user-state
 * storage, the only write this class makes.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    using Model.Models;
    using Storage;

    internal class StarterKitUserStateStorageMutator : IStarterKitMilestonesProgressStateStorageMutator
    {
        private readonly IStarterKitUserStateStorageMutable _storage;

        public StarterKitUserStateStorageMutator(IStarterKitUserStateStorageMutable storage)
        {
            _storage = storage;
        }

        public void UpdateStorage(StarterKitUserStateModel progressModel)
        {
            _storage.UpdateUserState(progressModel);
        }
    }
}
