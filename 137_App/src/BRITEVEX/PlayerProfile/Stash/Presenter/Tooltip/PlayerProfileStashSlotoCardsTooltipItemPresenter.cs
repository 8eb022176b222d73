/*
 * Fills one card row of a starter kit's tooltip. The card kind's name, with the configured cards
 * prefix in front, is looked up in the starter kit asset provider for an image URL, and the row
 * shows that image with the count as text.
 */
using BRITEVEX.PlayerProfile.Stash.Common;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip;

namespace BRITEVEX.PlayerProfile.Stash.Presenter.Tooltip
{
    /// <summary>Shows one kind of card of a starter kit's tooltip: the card's preloaded artwork and how many.</summary>
    public class PlayerProfileStashSlotoCardsTooltipItemPresenter
    {
        private readonly StarterKitDynamicAssetsProvider _assetsProvider;
        private readonly StarterKitDynamicAssetsConfig _assetsConfig;

        public PlayerProfileStashSlotoCardsTooltipItemPresenter(StarterKitDynamicAssetsProvider assetsProvider,
            StarterKitDynamicAssetsConfig assetsConfig)
        {
            _assetsProvider = assetsProvider;
            _assetsConfig = assetsConfig;
        }

        public void UpdateView(IStashDetailedTooltipRewardItemScrollView view, StashItemTooltipModel model)
        {
            // The asset name is the prefix joined directly to the kind's name. For example, a
            // prefix "card_" and a name "x" give "card_x". The URL the provider returns is passed
            // on as is.
            view.SetImage(_assetsProvider.GetUrlByAssetName(_assetsConfig.CardsPrefix + model.CardName));
            view.SetCount(model.Count.ToString());
        }
    }
}
