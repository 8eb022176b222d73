/*
 * Read-only map selection settings: a chips flag, an average bet key, three string lists, and an
 * auto-select config.
 */
namespace BRITEVEX.ProgressMap.UI
{
	public interface IMapSelectionConfigProvider
	{
		bool CallChips { get; }

		string AverageBetKey { get; }

		string[] IgnoreOpenMapAfterMiniGames { get; }

		string[] OpenMapBeforeMiniGames { get; }

		string[] PublishStates { get; }

		AutoSelectConfig AutoSelectConfig { get; }
	}
}
