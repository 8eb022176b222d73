/*
 * Popup view for the clan reward page, closed with a Unit result. The constructor turns
 * back-button taps into CloseClicked, and adds a web image node for the current chest. It also
 * gathers the six reward holders into an array in index order. The presenter drives everything
 * else through the interface methods. The popup closes only when ClosePopup calls DoClose. On
 * managed dispose, the Disposing event fires before the base class is disposed.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.UI
{
    [SceneResourceAttribute("Clans/RewardPage/sceneRewardVer2Page@.object", ScreenConstructor.NoScreen, ContentSystem.Scenes.SceneVersion.Ver2)]
    public partial class ClanRewardPagePopup: PopupV3<Unit>, IClanRewardPageView
    {
        private readonly WebImageNode _webImageCurrentChest;
        private readonly ContainerNode[] _bundleImagesHolders;
        
        public ControlNode _bottomChestsHolder;

        public ControlNode _coinsPosition;

        public ControlNode _currentChestsHolder;

        public ControlNode _fireAnim;

        public ButtonNode _backBtn;

        public BitmapTextNode _headerTxt;

        public BitmapTextNode _headerTitleTxt;
        
        public BitmapTextNode _coinsRewardTxt;

        public ContainerNode _rewardHolder0;

        public ContainerNode _rewardHolder1;

        public ContainerNode _rewardHolder2;

        public ContainerNode _rewardHolder3;

        public ContainerNode _rewardHolder4;

        public ContainerNode _rewardHolder5;

        public ControlNode _plusBundle;

        public event Action Disposing = () => { };
        /// <summary>
        /// The empty default handlers mean both events are never null when raised.
        /// </summary>
        public event Action CloseClicked = () => { };

        public ClanRewardPagePopup(ContainerNode node, IHierarchicContentManager contentManager, 
            WebImageLoader webImageLoader) : base(node, contentManager)
        {
            // Only tap events on the back button raise CloseClicked; the page presenter subscribes
            // ClosePopup to it.
            _backBtn.TouchEvent += (w, e) => e.FilterEvent<TapEvent>(() => CloseClicked());
            _webImageCurrentChest = new WebImageNode(_sceneObject.Game, webImageLoader);
            _currentChestsHolder.AddChild(_webImageCurrentChest);
            // Array order decides placement: bundle image 0 goes into _rewardHolder0, and so on.
            _bundleImagesHolders =
                new ContainerNode[]
                {
                    _rewardHolder0, _rewardHolder1, _rewardHolder2, _rewardHolder3, _rewardHolder4, _rewardHolder5
                };
        }

        public void ClosePopup()
        {
            // The popup returns no data, so it closes with Unit.Nothing.
            DoClose(Unit.Nothing);
        }

        public void SetCurrentChestImage(string url)
        {
            _webImageCurrentChest.Url = url;
        }

        public void CoinsPositionWithBundles()
        {
            CoinsPosition_CoinsWithBundle();
        }

        public void ShowEligibleFireAnim()
        {
            FireAnim_ShowAnim();
        }

        public void SetCurrentCoinsPrize(double coins)
        {
            // The coin amount is formatted with ToCommaSeparatedString.
            _coinsRewardTxt.ChangeText(coins.ToCommaSeparatedString());
        }

        /// <summary>
        /// Line one goes to the title text node, and line two goes to the header text node.
        /// </summary>
        public void SetHeaderTextLineOne(string text)
        {
            _headerTitleTxt.ChangeText(text);
        }

        public void SetHeaderTextLineTwo(string text)
        {
            _headerTxt.ChangeText(text);
        }

        public ControlNode BottomChestsContainer => _bottomChestsHolder;

        /// <summary>
        /// The same array instance is returned on every call.
        /// </summary>
        public ContainerNode[] GetBundleImagesHolders()
        {
            return _bundleImagesHolders;
        }

        public void ShowPlusMoreBundles()
        {
            PlusBundle_ShowPlusBundle();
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
