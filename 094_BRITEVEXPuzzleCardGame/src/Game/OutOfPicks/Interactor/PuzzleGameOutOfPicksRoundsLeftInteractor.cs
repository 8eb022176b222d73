/*
 * A read-only view of minigame storage for the rounds-left part of the out-of-picks screen. It
 * exposes whether any completed item was a paid pick and how many purchases remain, and reads both
 * values from storage on each access.
 */
using SF.Common.Service.Model;

using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Storage;


using System.Linq;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor
{
    public class PuzzleGameOutOfPicksRoundsLeftInteractor : IPuzzleGameOutOfPicksRoundsLeftInteractor
    {
        private IPuzzleMinigameStorageMutable _storage;

        public PuzzleGameOutOfPicksRoundsLeftInteractor(IPuzzleMinigameStorageMutable storage)
        {
            _storage = storage;
        }

        public bool HasPaidPicks => _storage.CompletedItems.Any(i => i.Item.Info.ItemKind == PuzzleGameItemKind.Paid);

        public int PurchasesLeft => _storage.PurchasesLeft.Value;
    }
}
