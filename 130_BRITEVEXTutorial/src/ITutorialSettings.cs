/*
 * Exposes whether the tutorial feature is switched on.
 */
namespace BRITEVEX.Tutorial
{
	public interface ITutorialSettings
	{
		bool IsEnabled { get; }
	}
}
