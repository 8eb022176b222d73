/*
 * Analytics contract for logging that the snakes shield info was opened.
 */
namespace BRITEVEX.Snakes.Shield.Analytics
{
	public interface ISnakesShieldAnalytics
	{
		void LogSnakesShieldInfoOpenedEvent();
	}
}
