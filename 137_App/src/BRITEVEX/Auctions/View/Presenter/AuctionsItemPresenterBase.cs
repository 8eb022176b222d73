// The rest of 125/Auctions' item presenter (BRITEVEX.Auctions.View.Presenter.AuctionsItemPresenterBase), whose constructor
// prepares the handlers of the item's downloaded assets: its background and image, its name and rarity name. The asset
// keys are not in the tree; they are named to fit.
namespace BRITEVEX.Auctions.View.Presenter
{
    public abstract partial class AuctionsItemPresenterBase<T>
    {
        public const string BackgroundAssetKey = "item_bg";
        public const string ImageAssetKey = "item_image";
        public const string NameAssetKey = "item_name";
        public const string RarityNameAssetKey = "item_rarity_name";

        private void PrepareCustomAssetsHandlers()
        {
            _customGraphicAssetsHandlers[BackgroundAssetKey] = stream => View.ChangeBackground(stream);
            _customGraphicAssetsHandlers[ImageAssetKey] = stream => View.SetItemImage(stream);
            _customTextsAssetsHandlers[NameAssetKey] = text => View.SetItemNameText(text);
            _customTextsAssetsHandlers[RarityNameAssetKey] = text => View.SetRarityName(text);
        }
    }
}
