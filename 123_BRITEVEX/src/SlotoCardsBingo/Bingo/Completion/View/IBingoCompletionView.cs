/*
 * Lets the completion flow get each cell view by integer id. It also plays an awaitable,
 * cancellable animation for a combination of a given type.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{

    public interface IBingoCompletionView
    {
        IBingoCellView GetCardCellView(int id);
        Task AnimateCompletion(BingoCombination combination, CombinationType type, CancellationToken cancellationToken);
    }
}
