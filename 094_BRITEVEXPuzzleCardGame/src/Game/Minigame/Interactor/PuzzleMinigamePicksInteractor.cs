/*
 * Exposes the observable picks-left counter and the completed pick results from storage, with no
 * logic of its own.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor {
    using System.Collections.Generic;
    using SF.Common;
    using BRITEVEX.PuzzleCardGame.Game.Common.Model;
    using Storage;

    public class PuzzleMinigamePicksInteractor : IPuzzleMinigamePicksInteractor {
        private readonly IPuzzleMinigameStorageMutable _storage;

        public PuzzleMinigamePicksInteractor(
            IPuzzleMinigameStorageMutable storage
        ) {
            _storage = storage;
        }

        public IReadOnlyProperty<int> PicksLeft => _storage.PicksLeft;

        public IEnumerable<PuzzleGamePickResult> CompletedItems => _storage.CompletedItems;
    }
}
