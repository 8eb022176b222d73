/*
 * Cell display states: one Closed state, then a picked and a not-picked variant for each of four
 * contents (coins, puzzle, empty and card package).
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    public enum PuzzleMinigameCellViewState
    {
        Closed,
        PickedCoins,
        PickedPuzzle,
        PickedEmpty,
        PickedCardPackage,
        NotPickedCoins,
        NotPickedPuzzle,
        NotPickedEmpty,
        NonPickedCardPackage
    }
}
