/*
 * Gives the hero view read-only access to the storage's observable collection of completed picks;
 * it keeps no state of its own.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor {
    using SF.Common;
    using BRITEVEX.PuzzleCardGame.Game.Common.Model;
    using Storage;

    public class PuzzleMinigameHeroInteractor : IPuzzleMinigameHeroInteractor {
        private readonly IPuzzleMinigameStorage _storage;

        public PuzzleMinigameHeroInteractor(
            IPuzzleMinigameStorage storage
        ) {
            _storage = storage;
        }

        public IReadOnlyObservableCollection<PuzzleGamePickResult> CompletedItems => _storage.CompletedItems;
    }
}
