/*
 * Holds a single event source, created once per aggregator instance.
 */
using Core.Events;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
	public class LevelRushRallyEventAggregator : ILevelRushRallyEventAggregator
	{
		public EventSource ArenaIntroClosing { get; } = new EventSource();
	}
}
