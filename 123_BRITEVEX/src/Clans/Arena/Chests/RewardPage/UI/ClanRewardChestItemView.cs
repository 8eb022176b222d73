/*
 * Scene-backed view of one chest tile on the reward page. The constructor creates two web image
 * nodes and puts them into the chest and benefit holders, so later URL assignments load into them.
 * The points setters also post show to their containers, so a label becomes visible only once the
 * presenter sets it. The progress setters write straight to the progress bar node. On managed
 * dispose, the Disposing event fires before the base class is disposed.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.UI
{
    [SceneResourceAttribute("Clans/RewardPage/sceneChestItem.object", ScreenConstructor.NoScreen, ContentSystem.Scenes.SceneVersion.Ver2)]
    public partial class ClanRewardChestItemView : UIControlV3, IClanRewardChestItemView
    {
        private readonly WebImageNode _webImageChest;
        private readonly WebImageNode _webBenefitImage;

        public ProgressBarNode _progressBar;

        public ControlNode _chestHolder;

        public ControlNode _clanPoints;

        public ControlNode _benefitHolder;

        public ControlNode _currentPointsConteiner;

        public BitmapTextNode _clanPointsTxt;

        public BitmapTextNode _currentClanPointsTxt;

        /// <summary>
        /// The empty default handler means Disposing is never null when invoked.
        /// </summary>
        public event Action Disposing = () => { };

        /// <summary>
        /// The body uses _chestHolder and _benefitHolder, so those must already be filled from the
        /// scene by the time it runs.
        /// </summary>
        public ClanRewardChestItemView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            #region ChestImage

            _webImageChest = new WebImageNode(_sceneObject.Game, webImageLoader);
            _chestHolder.AddChild(_webImageChest);

            #endregion
            
            #region BenefitImage

            _webBenefitImage = new WebImageNode(_sceneObject.Game, webImageLoader);
            _benefitHolder.AddChild(_webBenefitImage);

            #endregion
        }

        public void SetChestImage(string url)
        {
            _webImageChest.Url = url;
        }

        public void SetBenefitImage(string url)
        {
            _webBenefitImage.Url = url;
        }

        public void SetCurrentPoints(long balance)
        {
            CurrentPointsConteiner_Show();
            // The balance is formatted with ToCommaSeparatedString before display.
            _currentClanPointsTxt.ChangeText(balance.ToCommaSeparatedString());
        }

        public void SetThresholdPoints(long points)
        {
            ClanPoints_Show();
            _clanPointsTxt.ChangeText(points.ToCommaSeparatedString());
        }

        public void HideProgressBar()
        {
            // This hides the whole bar, including the current-points container nested inside it.
            _progressBar.Hidden = true;
        }

        public void UpdateProgressBar(float progress)
        {
            // The value is written without clamping here; the presenter caps it at 1.
            _progressBar.Numeric.Value = progress;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Subscribers run before base disposal, while the scene nodes still exist.
                Disposing();
            }
            base.Dispose(disposing);
        }

    }
}
