/*
 * Kinds of shield tooltip, with None as the first and default value.
 */
namespace BRITEVEX.Snakes.Shield.Model
{
	public enum SnakeShieldTooltipType
	{
		None,
		NewFeatureShield,
		PurchaseShield,
		SuccessShield,
	}
}
