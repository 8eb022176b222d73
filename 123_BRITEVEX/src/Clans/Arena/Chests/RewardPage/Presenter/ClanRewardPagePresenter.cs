/*
 * Fills the reward page popup once, at construction. It sets the two header lines, the current
 * chest image, a fire animation when the clan is eligible, and the current chest's coin prize. It
 * then places bundle images into the view's fixed set of holders. The item presenters are built by
 * the caller and passed in; this presenter only attaches their views in a row along the bottom
 * container. The close button is wired straight to the view's own ClosePopup.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.Arena.Chests.RewardPage.UI;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Presenter
{
    public class ClanRewardPagePresenter: PresenterBase<IClanRewardPageView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanRewardPagePresenter");

        private readonly RewardPagePresenterAssetsModel _assetsModel;
        private readonly ClanChestsModel _chestsModel;
        private readonly AbstractNode[] _bundlesImages;
        private readonly ClanRewardChestItemPresenter[] _itemPresenters;
        
        public ClanRewardPagePresenter(PresenterParameters parameters,
            RewardPresenterParameters additionalParams) : base(parameters)
        {
            _assetsModel = additionalParams.AssetsModel;
            _chestsModel = additionalParams.ChestsModel;
            _bundlesImages = additionalParams.BundleImages;
            _itemPresenters = additionalParams.ItemPresenters;

            // The view raises CloseClicked on a tap and handles it itself, so the presenter holds
            // no close logic.
            View.CloseClicked += View.ClosePopup;
            
            InitHeader();
            InitCurrentChest();
            InitBottomArea();
        }

        private void InitHeader()
        {
            var title = _assetsModel.Title;
            // An empty title or header leaves that line with whatever text the scene already has.
            if (!string.IsNullOrEmpty(title))
            {
                View.SetHeaderTextLineOne(title);
            }
            var header = _assetsModel.Header;
            if (!string.IsNullOrEmpty(header))
            {
                View.SetHeaderTextLineTwo(header);
            }
        }

        private void InitCurrentChest()
        {
            InitCurrentChestImage();
            if (_chestsModel.IsClanEligible)
            {
                View.ShowEligibleFireAnim();
            }
            // GetUserCurrentChest is dereferenced without a check here.
            View.SetCurrentCoinsPrize(_chestsModel.GetUserCurrentChest.CoinsAmount);
            InitBundleImages();
        }

        private void InitBundleImages()
        {
            // With a null or empty array, the coins keep their default position and no holder is
            // touched.
            if (_bundlesImages.IsNullOrEmpty())
            {
                return;
            }
            View.CoinsPositionWithBundles();
            var holders = View.GetBundleImagesHolders();
            
            // Example: 8 images and 6 holders shows the plus indicator, and only the first six
            // images are placed.
            if (_bundlesImages.Length > holders.Length)
            {
                View.ShowPlusMoreBundles();
            }

            for (int i = 0; i < holders.Length; i++)
            {
                // When there are fewer images than holders, the loop stops after the last image
                // and leaves the remaining holders empty.
                if (_bundlesImages.Length <= i) return;
                holders[i].AddChild(_bundlesImages[i]);
            }
        }

        private void InitCurrentChestImage()
        {
            var imageUrl = _assetsModel.ChestImageUrl;
            if (string.IsNullOrEmpty(imageUrl))
            {
                Log.Error("Current Chest image in Reward Page can not be shown, imageUrl=" + imageUrl);
                return;
            }
            View.SetCurrentChestImage(imageUrl);
        }

        private void InitBottomArea()
        {
            for (var i = 0; i < _itemPresenters.Length; i++)
            {
                var view = _itemPresenters[i].ViewContainer;
                View.BottomChestsContainer.AddChild(view);
                // Each tile is offset by i times its own width, e.g. 0, 200, 400 for 200-wide
                // tiles. The spacing is even only when all tiles share one width.
                view.TransformModel.PositionX =
                    i * view.BoundingRect.Width;
            }
        }
    }
}
