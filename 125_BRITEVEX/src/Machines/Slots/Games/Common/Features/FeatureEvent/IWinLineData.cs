/*
 * Returns the win lines of the current and previous responses as read-only lists of Line.
 */
using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public interface IWinLineData
    {
        IReadOnlyList<Line> GetCurrentWinLines();
        IReadOnlyList<Line> GetPreviousWinLines();
    }
}
