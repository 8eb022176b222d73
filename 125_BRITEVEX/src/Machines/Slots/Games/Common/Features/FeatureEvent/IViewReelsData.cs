/*
 * Returns the current and previous reel views as read-only lists of read-only int lists.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public interface IViewReelsData
    {
        IReadOnlyList<IReadOnlyList<int>> GetCurrentViewReels();
        IReadOnlyList<IReadOnlyList<int>> GetPreviousViewReels();
    }
}
