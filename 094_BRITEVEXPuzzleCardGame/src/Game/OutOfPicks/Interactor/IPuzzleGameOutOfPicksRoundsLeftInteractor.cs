/*
 * Exposes an int count of purchases left and a flag for whether paid picks exist.
 */
namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor
{
    public interface IPuzzleGameOutOfPicksRoundsLeftInteractor
    {
        int PurchasesLeft { get; }
        bool HasPaidPicks { get; }
    }
}
