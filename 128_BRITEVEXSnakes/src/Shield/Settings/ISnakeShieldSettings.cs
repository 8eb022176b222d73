/*
 * Readable and writable flags that record whether each of two shield tooltips has been shown.
 */
namespace BRITEVEX.Snakes.Shield.Settings
{
	public interface ISnakeShieldSettings
	{
		bool SnakeShieldNewFeatureTooltipShown { get; set; }
		bool SnakeShieldLandsSnakeWithoutShieldTooltipShown { get; set; }
	}
}
