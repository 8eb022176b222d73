/*
 * Drives one chest tile on the reward page, and does all its work in the constructor. It copies
 * the shared chests model, the chest config for this tile and the tile's assets, then pushes into
 * the view the chest image, the point labels, the progress bar and an optional benefit image. What
 * the tile shows depends on whether its chest is the user's current, next or final chest, each
 * found by comparing with == against the chests model. The current chest's bar shows how far the
 * user has come between its threshold and the next chest's threshold. Other non-final chests show
 * a full or an empty bar.
 */
using BRITEVEX.Clans.Arena.Chests.RewardPage.UI;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Presenter
{
    public class ClanRewardChestItemPresenter: PresenterBase<IClanRewardChestItemView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanRewardChestItemPresenter");

        private const int MinProgress = 0;
        private const int MaxProgress = 1;

        private readonly API.Chests.Model.Config.ClanChestsRewardChestModel _itemChestModel;
        private readonly API.Chests.Model.ClanChestsModel _chestsModel;
        private readonly RewardChestItemAssetsModel _assetsModel;

        /// <summary>
        /// All three fields must be set before the Init calls run, because each of them reads them.
        /// </summary>
        public ClanRewardChestItemPresenter(PresenterParameters parameters,
            RewardChestItemPresenterParameters additionParameters) : base(parameters)
        {
            _assetsModel = additionParameters.AssetsModel;
            _chestsModel = additionParameters.ChestsModel;
            _itemChestModel = additionParameters.ItemChestModel;
            InitChestImage();
            InitCurrentChestPoints();
            InitNextChestPoints();
            InitProgressBar();
            InitBenefitImage();
        }

        private void InitChestImage()
        {
            var imageUrl = _assetsModel.ChestImageUrl;
            if (string.IsNullOrEmpty(imageUrl))
            {
                Log.Error("Chest bottom image in Reward Page can not be shown, imageUrl=" + imageUrl);
                return;
            }
            View.SetChestImage(imageUrl);
        }

        private void InitCurrentChestPoints()
        {
            // The final chest never shows the current-points label, even when it is also the
            // user's current chest.
            if (IsFinalChest) return;
            if (IsCurrentChest)
            {
                View.SetCurrentPoints(GetUserPoints);
            }
        }

        private void InitNextChestPoints()
        {
            // The threshold label appears only on the tile of the user's next chest, except when
            // that chest is both final and current.
            if (IsFinalChest && IsCurrentChest) return;
            if (IsNextChest)
            {
                View.SetThresholdPoints(_itemChestModel.FromUserPoints);
            }
        }
        
        private void InitProgressBar()
        {
            
            if (IsFinalChest)
            {
                View.HideProgressBar();
                return;
            }
            if (IsCurrentChest)
            {
                // Example: this chest starts at 1000, the next at 3000, and the user has 2000
                // points, so distance is 2000 and progress is (2000-1000)/2000 = 0.5. When the two
                // thresholds are equal, the bar is not updated.
                var distance = _chestsModel.GetUserNextChest.FromUserPoints -_itemChestModel.FromUserPoints;
                if (distance != 0)
                {
                    var progress = (float) (GetUserPoints - _itemChestModel.FromUserPoints) / distance;
                    SetProgress(progress);
                }
                return;
            }
            // A chest that is neither current nor final gets a full bar when the user has more
            // points than its threshold. Points equal to or below the threshold give an empty bar.
            SetProgress(GetUserPoints > _itemChestModel.FromUserPoints ? MaxProgress : MinProgress);
        }

        private void SetProgress(float progress)
        {
            // Values above 1 are capped at 1. Lower values are passed through as they are.
            View.UpdateProgressBar(progress < MaxProgress ? progress : MaxProgress);
        }

        private void InitBenefitImage()
        {
            // Without the flag, no benefit image is set and nothing is logged. An empty URL logs
            // an error only when the flag is on.
            if (!_assetsModel.HasBenefitImage) return;
            var imageUrl = _assetsModel.BenefitImageUrl;
            if (string.IsNullOrEmpty(imageUrl))
            {
                Log.Error("Chest benefit image in Reward Page can not be shown, imageUrl=" + imageUrl);
                return;
            }
            View.SetBenefitImage(imageUrl);
        }

        #region Private properties
        
        /// <summary>
        /// These properties read the chests model again on every access rather than caching.
        /// </summary>
        private bool IsCurrentChest => _itemChestModel == _chestsModel.GetUserCurrentChest;
        private bool IsNextChest => _itemChestModel == _chestsModel.GetUserNextChest;
        private bool IsFinalChest => _itemChestModel == _chestsModel.GetUserFinalChest;
        private long GetUserPoints => _chestsModel.GetOwnUser.Points;

        #endregion
    }
}
