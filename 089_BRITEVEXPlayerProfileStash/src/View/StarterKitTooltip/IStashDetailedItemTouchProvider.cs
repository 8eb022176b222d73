/*
 * Exposes the control node that a detailed stash item uses for touch input.
 */
namespace BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip
{
	using Monosyne.Scene.V3;

	public interface IStashDetailedItemTouchProvider
	{
		ControlNode TouchProvider { get; }
	}
}
