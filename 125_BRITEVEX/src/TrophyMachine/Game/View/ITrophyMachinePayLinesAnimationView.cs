/*
 * Plays the general win lines for the given line ids, awaitable and cancellable.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.TrophyMachine.Game.View
{
    public interface ITrophyMachinePayLinesAnimationView
    {
        Task PlayGeneralWinLines(List<int> lineIds, CancellationToken token);
    }
}
