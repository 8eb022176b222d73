/*
 * Combines stash item display, tooltip node lookups and a touch node into one detailed item view.
 */
namespace BRITEVEX.PlayerProfile.Stash.View
{
    using SF.Common.Model;
    using System;

    public interface IStashDetailedItemScrollView : IStashItemScrollView, IStashTooltipView, StarterKitTooltip.IStashDetailedItemTouchProvider
    {
        /// <summary>
        /// Subscribers receive a SkuId argument when this event is raised.
        /// </summary>
        event Action<SkuId> OnStashItemButtonClicked;
    }
}
