/*
 * Holds a tooltip's reward item views together with the linear layout node exposed as PlaceCards.
 */
namespace BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip
{
	using Monosyne.Scene.V3.Layout;
	using System.Collections.Generic;

	public interface IStashTooltipRewardsHolder
	{
		/// <summary>
		/// The getter returns the list itself, so callers can add or remove views.
		/// </summary>
		List<StashDetailedTooltipRewardItemView> Items { get; }
		LinearLayoutGroupNode PlaceCards { get; }
	}
}
