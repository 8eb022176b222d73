/*
 * Outcome of the shield tooltip: nothing, activate the shield, or show shield info.
 */
namespace BRITEVEX.Snakes.Shield.Model
{
	public enum SnakeShieldTooltipResult
	{
		Nothing,
		ActivateShield,
		ShowShieldInfo,
	}
}
