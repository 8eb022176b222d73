/*
 * Holds one user-state model, which UpdateUserState replaces. It stays null until the first
 * update. Readers such as the recompletion state presenter see whichever model was stored last.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal class StarterKitUserStateStorage :
        IStarterKitUserStateStorage,
        IStarterKitUserStateStorageMutable
    {
        #region Implementation of IStarterKitUserStateStorage

        public StarterKitUserStateModel StarterKitUserState { get; private set; }

        public void UpdateUserState(StarterKitUserStateModel progressModel)
        {
            StarterKitUserState = progressModel;
        }

        #endregion
    }
}
