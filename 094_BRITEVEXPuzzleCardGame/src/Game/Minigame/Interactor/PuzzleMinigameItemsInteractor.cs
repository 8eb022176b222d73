/*
 * Gives the item grid read-only access to stored items and completed picks. ItemsData reads
 * `_storage.Data` on each access, so it reflects the latest SetData.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor {
    using System.Collections.Generic;
    using SF.Common;
    using BRITEVEX.PuzzleCardGame.Game.Common.Model;
    using Storage;
    
    public class PuzzleMinigameItemsInteractor : IPuzzleMinigameItemsInteractor {
        private readonly IPuzzleMinigameStorage _storage;

        public PuzzleMinigameItemsInteractor(IPuzzleMinigameStorage storage) {
            this._storage = storage;
        }

        public IEnumerable<PuzzleGameItem> ItemsData => _storage.Data.Items;

        public IReadOnlyObservableCollection<PuzzleGamePickResult> CompletedItems => this._storage.CompletedItems;
    }
}
