/*
 * Rebuilds a starter kit's tooltip card list from scratch on each call. The holder's earlier card
 * views are disposed and forgotten. Then one view per tooltip entry is created through the UI
 * factory, given its entry, attached under the holder's cards node and recorded in the holder's
 * list, so the next call can dispose it.
 */
using SF.Common.View;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip;

namespace BRITEVEX.PlayerProfile.Stash.Presenter.Tooltip
{
    /// <summary>Lays a starter kit's cards out in its tooltip: one card view per kind of card, in order.</summary>
    public class PlayerProfileStashTooltipUpdatePresenter
    {
        private readonly IUIFactory _uiFactory;

        public PlayerProfileStashTooltipUpdatePresenter(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public void UpdateLayout(IStashTooltipRewardsHolder holder, StashItemModel data)
        {
            foreach (var item in holder.Items)
                item.Dispose();
            holder.Items.Clear();

            // The views follow the order of TooltipItems.
            foreach (var card in data.TooltipItems)
            {
                var view = _uiFactory.CreateAndInitialize<StashDetailedTooltipRewardItemView>();
                view.SetData(card);
                holder.PlaceCards.AddChild(view);
                holder.Items.Add(view);
            }
        }
    }
}
