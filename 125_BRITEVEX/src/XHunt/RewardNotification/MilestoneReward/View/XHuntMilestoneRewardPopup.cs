/*
 * Shows the milestone reward popup, built from a scene resource, and fills it through the
 * IXHuntMilestoneRewardPopup setters. InitializeComponents looks up named scene nodes into the
 * public fields, and every setter depends on those lookups. URLs become web image nodes added
 * under placeholder nodes. Layout variants, such as regular or final and one or two prizes, are
 * picked by posting events to node state machines. A click on the collect button raises
 * CollectClicked.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using Monosyne.Ext;
using Monosyne.Content;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.View
{

    [SceneResource("XHunt/Popup/MilestoneReward/sceneMilestoneRewardPopup.object", ScreenConstructor.Popup_Scene_V3, ContentSystem.Scenes.SceneVersion.v3)]
	public class XHuntMilestoneRewardPopup : PopupV3<Unit>, IXHuntMilestoneRewardPopup
	{
        
        #region Scene Nodes Declarations
        /// <summary>
        /// Each field starts at its default and is filled by InitializeComponents from a node id.
        /// The _item_0 and _item_1 fields hold the same ids, looked up under different parents.
        /// </summary>
        public ControlNode _popupMilestone = default(ControlNode);
        public ControlNode _backgroundContainer = default(ControlNode);
        public ControlNode _itemsAmount = default(ControlNode);
        public BitmapTextNode _headerTxtRegular = default(BitmapTextNode);
        public BitmapTextNode _headerTxt = default(BitmapTextNode);
        public ButtonNode _collectBtn = default(ButtonNode);
        public ButtonNode _closeBtn = default(ButtonNode);
        public BitmapTextNode _completedTxt = default(BitmapTextNode);
        /// <summary>
        /// Holds every node with the id dynamicTitlePlaceholder, so SetTitle puts the same title
        /// image into each one. It may hold any number of nodes, including none.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<ContainerNode> _popupMilestonedynamicTitlePlaceholder = default(System.Collections.Generic.IReadOnlyCollection<ContainerNode>);
        public ContainerNode _background = default(ContainerNode);
        public ContainerNode _item_0 = default(ContainerNode);
        public ContainerNode _dotHolder_0 = default(ContainerNode);
        public BitmapTextNode _dotsCounterTxt_0 = default(BitmapTextNode);
        public ContainerNode _item_1 = default(ContainerNode);
        public ContainerNode _dotHolder_1 = default(ContainerNode);
        public BitmapTextNode _dotsCounterTxt_1 = default(BitmapTextNode);
        public ContainerNode _btnBgPlaceholder = default(ContainerNode);
        public BitmapTextNode _goToTrailBtn = default(BitmapTextNode);
        public ContainerNode _item_0bgPlaceholder = default(ContainerNode);
        public ContainerNode _item_1bgPlaceholder = default(ContainerNode);
        public ContainerNode _item_0rewardImagePlaceholder = default(ContainerNode);
        public ContainerNode _item_1rewardImagePlaceholder = default(ContainerNode);
        public BitmapTextNode _item_0rewardPrizeTxt = default(BitmapTextNode);
        public BitmapTextNode _item_1rewardPrizeTxt = default(BitmapTextNode);
        #endregion

        private readonly IWebImageLoader _webImageLoader;
        private readonly Game _game;

        public XHuntMilestoneRewardPopup(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IWebImageLoader webImageLoader,
            Game game)
			: base(node, contentManager)
		{
            _webImageLoader = webImageLoader;
            _game = game;

            // The constructor body already reads _collectBtn and _closeBtn, so their lookups must
            // have run before it. The lambda reads CollectClicked at click time, so handlers added
            // after construction still run.
            _collectBtn.Clicked += () => CollectClicked();

            HandleCloseButton(_closeBtn);
        }

        /// <summary>
        /// The empty body replaces the base back-button handling with nothing.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Each call adds a new WebImageNode. Calling a setter twice therefore stacks a second
        /// image on the same parent instead of replacing the first.
        /// </summary>
        private void AddIcon(ContainerNode parent, string url)
        {
            parent.AddChild(new WebImageNode(_game, _webImageLoader, true) {Url = url});
        }

        #region IXHuntMilestoneRewardPopup Implementation

        /// <summary>
        /// The event starts with an empty delegate, so raising it from the click lambda never finds
        /// null.
        /// </summary>
        public event Action CollectClicked = () => { };

        public void SetFinalState(bool isFinal)
        {
            if (isFinal)
            {
                PopupMilestone_Final();
            }
            else
            {
                PopupMilestone_Regular();
            }
        }

        public void SetBackgroundUrl(string url)
        {
            // A null or empty URL leaves the background state untouched. Otherwise the container
            // switches to its dynamicImage state before the image goes into _background.
            if (!string.IsNullOrEmpty(url))
            {
                BackgroundContainer_DynamicImage();
                AddIcon(_background, url);    
            }
        }

        public void SetCollectBackground(string url)
        {
            // Adds a web image for any url value, with no empty check, and builds the node inline
            // instead of calling AddIcon.
            _btnBgPlaceholder.AddChild(new WebImageNode(_game, _webImageLoader, true) {Url = url});
        }

        public void SetTitle(string url)
        {
            foreach (var node in _popupMilestonedynamicTitlePlaceholder)
            {
                AddIcon(node, url);
            }
        }

        public void SetHuntIcon(string url)
        {
            // The same icon goes into both dot holders, one per prize slot.
            AddIcon(_dotHolder_1, url);
            AddIcon(_dotHolder_0, url);
        }

        public void SetRewardIcon(AbstractNode icon, Int32 position)
        {
            // Position 1 maps to the _item_0 slot, and every other value, not just 2, maps to
            // _item_1. SetRewardText and SetRewardBackground use the same mapping.
            var parent = position == 1 ? _item_0rewardImagePlaceholder : _item_1rewardImagePlaceholder;
            var parentRect = parent.BoundingRect;
            var iconRect = icon.BoundingRect;
            // The larger of the two ratios makes the icon cover the placeholder in both
            // directions, so it may overflow one side. For example, a 100x50 placeholder and a
            // 50x50 icon give max(2, 1) = 2, which scales the icon to 100x100. An icon with zero
            // width or height gives an infinite or NaN scale.
            var scale = Math.Max((float)parentRect.Width/iconRect.Width, (float)parentRect.Height/iconRect.Height);
            parent.AddChild(icon);
            // Both rects were read before AddChild and scaling, so the ratio uses the icon's size
            // as it was passed in.
            icon.TransformModel.Scale = new Vector2D(scale, scale);
        }

        public void SetRewardText(String txt, Int32 position)
        {
            if (position == 1)
            {
                _item_0rewardPrizeTxt.TextRenderer.Text = txt;
            }
            else
            {
                _item_1rewardPrizeTxt.TextRenderer.Text = txt;    
            }
        }

        public void SetRewardBackground(string url, int position)
        {
            AddIcon(position == 1 ? _item_0bgPlaceholder : _item_1bgPlaceholder, url);
        }

        public void SetPrizesCount(int number)
        {
            // Only exactly 1 picks the one-item layout. Zero, negative numbers and anything above
            // 2 all get the two-item layout, and ItemsAmount_Hide is never posted from here.
            if (number == 1)
            {
                ItemsAmount_One();
            }
            else
            {
                ItemsAmount_Two();
            }
        }

        public void SetMilestoneNumber(int number)
        {
            // Both counters show the same number as plain decimal text.
            _dotsCounterTxt_0.TextRenderer.Text = number.ToString();
            _dotsCounterTxt_1.TextRenderer.Text = number.ToString();    
        }


        #endregion

        #region State Machine Mappings
        /// <summary>
        /// Each mapping posts an event name to one node's state machine. The names must match those
        /// defined in the scene, and nothing here checks for a mismatch.
        /// </summary>
        public void PopupMilestone_Regular() { _popupMilestone.PostStateMachineEvent("regular"); }
        public void PopupMilestone_Final() { _popupMilestone.PostStateMachineEvent("final"); }
        public void BackgroundContainer_DefaultImage() { _backgroundContainer.PostStateMachineEvent("defaultImage"); }
        public void BackgroundContainer_DynamicImage() { _backgroundContainer.PostStateMachineEvent("dynamicImage"); }
        public void ItemsAmount_Hide() { _itemsAmount.PostStateMachineEvent("hide"); }
        public void ItemsAmount_One() { _itemsAmount.PostStateMachineEvent("one"); }
        public void ItemsAmount_Two() { _itemsAmount.PostStateMachineEvent("two"); }
        public void CollectBtn_NoSoundHover() { _collectBtn.PostStateMachineEvent("noSoundHover"); }
        public void CollectBtn_YesSoundHover() { _collectBtn.PostStateMachineEvent("yesSoundHover"); }
        public void CollectBtn_Up() { _collectBtn.PostStateMachineEvent("up"); }
        public void CollectBtn_Dis() { _collectBtn.PostStateMachineEvent("dis"); }
        public void CloseBtn_NoSoundHover() { _closeBtn.PostStateMachineEvent("noSoundHover"); }
        public void CloseBtn_YesSoundHover() { _closeBtn.PostStateMachineEvent("yesSoundHover"); }
        public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }
        #endregion

        protected override void InitializeComponents()
		{
            // Every other lookup searches under popupMilestone or its children, so this node must
            // be found first. The per-item nodes share ids and are told apart only by searching
            // under _item_0 or _item_1.
            _popupMilestone = _sceneObject.FindById<ControlNode>("popupMilestone");
            _backgroundContainer = _popupMilestone.FindById<ControlNode>("backgroundContainer");
            _itemsAmount = _popupMilestone.FindById<ControlNode>("itemsAmount");
            _headerTxtRegular = _popupMilestone.FindById<BitmapTextNode>("HeaderTxtRegular");
            _headerTxt = _popupMilestone.FindById<BitmapTextNode>("HeaderTxt");
            _collectBtn = _popupMilestone.FindById<ButtonNode>("collectBtn");
            _closeBtn = _popupMilestone.FindById<ButtonNode>("closeBtn");
            _completedTxt = _popupMilestone.FindById<BitmapTextNode>("completedTxt");
            _popupMilestonedynamicTitlePlaceholder = _popupMilestone.FindAllById<ContainerNode>("dynamicTitlePlaceholder");
            _background = _backgroundContainer.FindById<ContainerNode>("background");
            _item_0 = _itemsAmount.FindById<ContainerNode>("item_0");
            _dotHolder_0 = _itemsAmount.FindById<ContainerNode>("dotHolder_0");
            _dotsCounterTxt_0 = _itemsAmount.FindById<BitmapTextNode>("dotsCounterTxt_0");
            _item_1 = _itemsAmount.FindById<ContainerNode>("item_1");
            _dotHolder_1 = _itemsAmount.FindById<ContainerNode>("dotHolder_1");
            _dotsCounterTxt_1 = _itemsAmount.FindById<BitmapTextNode>("dotsCounterTxt_1");
            _btnBgPlaceholder = _collectBtn.FindById<ContainerNode>("btnBgPlaceholder");
            _goToTrailBtn = _collectBtn.FindById<BitmapTextNode>("goToTrailBtn");
            _item_0bgPlaceholder = _item_0.FindById<ContainerNode>("bgPlaceholder");
            _item_1bgPlaceholder = _item_1.FindById<ContainerNode>("bgPlaceholder");
            _item_0rewardImagePlaceholder = _item_0.FindById<ContainerNode>("rewardImagePlaceholder");
            _item_1rewardImagePlaceholder = _item_1.FindById<ContainerNode>("rewardImagePlaceholder");
            _item_0rewardPrizeTxt = _item_0.FindById<BitmapTextNode>("rewardPrizeTxt");
            _item_1rewardPrizeTxt = _item_1.FindById<BitmapTextNode>("rewardPrizeTxt");

            // The base call runs after every lookup, so it sees all fields already filled.
            base.InitializeComponents();
		}
	}
}
