/*
 * Gives read-only access to the board's current completion state.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor
{

    public interface IBingoCompletionInteractor
    {
        BingoBoardCompletion CurrentCompletion { get; }
    }

}
