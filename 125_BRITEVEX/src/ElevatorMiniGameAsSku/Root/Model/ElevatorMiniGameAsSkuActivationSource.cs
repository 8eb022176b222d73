/*
 * Holds the activation source strings for an inbox collect and a SKU bonus activation.
 */
namespace BRITEVEX.ElevatorMiniGameAsSku.Root.Model
{
	public static class ElevatorMiniGameAsSkuActivationSource
	{
		public const string InboxActivationSource = "InboxCollectBonus";
		public const string SkuBonusActivationSource = "SkuBonusActivation";
	}
}
