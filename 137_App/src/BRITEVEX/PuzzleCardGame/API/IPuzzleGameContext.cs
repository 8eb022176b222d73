using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.API
{
    /// <summary>
    /// What a puzzle card game is started with ("BRITEVEX.PuzzleCardGame"/"StartPuzzleCardGame",
    /// "ActivateAndStartPuzzleCardGame"): the view context, the game (its type and id) or the hero game to activate
    /// first (its id and where the activation comes from), and the token that gives the start up.
    /// </summary>
    public interface IPuzzleGameContext
    {
        IViewContext ViewContext { get; }
        string GameType { get; }
        string GameId { get; }
        int HeroGameId { get; }
        string ActivationSource { get; }
        CancellationToken StopToken { get; }
    }
}
