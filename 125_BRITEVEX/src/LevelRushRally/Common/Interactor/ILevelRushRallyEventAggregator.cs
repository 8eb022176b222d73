/*
 * Exposes the ArenaIntroClosing event source.
 */
using Core.Events;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
    public interface ILevelRushRallyEventAggregator
    {
        EventSource ArenaIntroClosing { get; }
    }
}
