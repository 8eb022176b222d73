/*
 * Binds the clan set-completed popup scene to code. It resolves the scene's named nodes into
 * fields, turns the close, collect and back buttons into two plain events, and lets a presenter
 * set the logo and reward texts and read the share checkbox. OnInitialize attaches handlers to
 * _closeBtn and _collectBtn, so those lookups must have succeeded before it runs. A group of
 * methods posts named state-machine events to individual scene nodes to switch their visual
 * states.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Single.View
{
    using System;
    using System.Collections.Generic;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.Network;
    using SF.Common.UI;
    using SF.Common.UI.ModelView;
    using SF.Common.UI.Controls.V3;

    /// <summary>
    /// The scene file path and the V3 constructor identify the asset this view is built from; every
    /// id looked up in InitializeComponents is searched for inside it.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Album/Popups/ClansFinishSet/sceneSCPopupsClansFinishSet@.object", ScreenConstructor.V3)]
    public class ClansSetCompletedView : PopupV3<Unit>, IClansSetCompletedView
    {
        /// <summary>
        /// Public node references are assigned by InitializeComponents from scene ids and stay null
        /// until it runs.
        /// </summary>
        public ControlNode _collectiblesSetPopup;
        public ContainerNode _dialog;
        public LayeredBitmap2TextNode _coinsAmountTxt;
        public LayeredBitmap2TextNode _clansAmountTxt;
        public ContainerNode _setLogo;
        public ControlNode _subheadTxt;
        public ButtonNode _collectBtn;
        public ControlNode _bottomInfoCon;
        public ButtonNode _closeBtn;
        public ContainerNode _coinsBounds;
        public IReadOnlyCollection<BitmapTextNode> _dialogheaderTxt_setCompleted;
        public BitmapTextNode _subHeaderTxt_clanDidIt;
        public BitmapTextNode _subHeaderTxt_clanDidIt2;
        public ControlNode _btnTxt;
        public CheckBoxNode _ckx_share;
        public MultilineBitmapTextNode _checkboxText;
        public BitmapTextNode _bottomText_coinsAlreadyAdded;
        public BitmapTextNode _btnText_collectNow;
        public BitmapTextNode _btnText_awesome;

        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check even before
        /// the presenter subscribes.
        /// </summary>
        public event Action CollectClicked = () => { };

        public event Action CloseClicked = () => { };

        private readonly IWebImageLoader _webImageLoader;

        public ClansSetCompletedView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            _webImageLoader = webImageLoader;
        }

        /// <summary>
        /// Exposes the scene's game, which the presenter uses for the frame pulse of its reward
        /// animations.
        /// </summary>
        public Game SceneGame => Game;

        /// <summary>
        /// The coin collection target handed to the collect step is the CoinsBounds container.
        /// </summary>
        public ContainerNode CoinsTarget => _coinsBounds;

        public CheckBoxNode CheckBox => _ckx_share;

        /// <summary>
        /// Handlers are attached after the base setup and removed before the base teardown in
        /// OnDeinitialize, so the base's own setup stays active for the whole time the button
        /// handlers are attached.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _closeBtn.Clicked += OnCloseClicked;
            _collectBtn.Clicked += OnCollectClicked;
        }

        protected override void OnDeinitialize()
        {
            _closeBtn.Clicked -= OnCloseClicked;
            _collectBtn.Clicked -= OnCollectClicked;
            base.OnDeinitialize();
        }

        /// <summary>
        /// The back button behaves exactly like the close button and raises CloseClicked.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseClicked();
        }

        /// <summary>
        /// Each call adds another web image node under the logo container; existing children of
        /// that container are not removed.
        /// </summary>
        public void SetLogo(string logoUrl)
        {
            var logoImage = new WebImageNode(Game, _webImageLoader, true);
            logoImage.Url = logoUrl;
            _setLogo.AddChild(logoImage);
        }

        public void SetClanPointsReward(string reward)
        {
            // Receives text that is already formatted; the presenter calls this on every step of
            // the clan-points count-up.
            _clansAmountTxt.TextRenderer.Text = reward;
        }

        public void SetCoinsReward(string reward)
        {
            _coinsAmountTxt.TextRenderer.Text = reward;
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }

        private void OnCollectClicked()
        {
            CollectClicked();
        }
        #region Generated State Machine APIs 

        /// <summary>
        /// Posts a named event to the popup node's state machine. The methods below follow the same
        /// pattern for other nodes, and each string has to match an event that node's state machine
        /// handles.
        /// </summary>
        public void CollectiblesSetPopup_ShowSetPopup()
        {
            _collectiblesSetPopup.PostStateMachineEvent("ShowSetPopup");
        }

        public void CollectiblesSetPopup_ShowSetPopupFadeOut()
        {
            _collectiblesSetPopup.PostStateMachineEvent("ShowSetPopupFadeOut");
        }

        public void SubheadTxt_Subhead0()
        {
            _subheadTxt.PostStateMachineEvent("subhead_0");
        }

        public void SubheadTxt_Subhead1()
        {
            _subheadTxt.PostStateMachineEvent("subhead_1");
        }


        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }


        public void BtnTxt_CollectNow()
        {
            _btnTxt.PostStateMachineEvent("collectNow");
        }

        public void BtnTxt_Txt2()
        {
            _btnTxt.PostStateMachineEvent("Txt2");
        }


        public void BottomInfoCon_CheckBox()
        {
            _bottomInfoCon.PostStateMachineEvent("checkBox");
        }

        public void BottomInfoCon_CoinsAdded()
        {
            _bottomInfoCon.PostStateMachineEvent("coinsAdded");
        }


        public void Ckx_share_NoSoundHover()
        {
            _ckx_share.PostStateMachineEvent("noSoundHover");
        }

        public void Ckx_share_YesSoundHover()
        {
            _ckx_share.PostStateMachineEvent("yesSoundHover");
        }

        public void Ckx_share_Up()
        {
            _ckx_share.PostStateMachineEvent("up");
        }


        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }





        /// <summary>
        /// Resolves nodes by id down the scene tree: the popup from the scene root, most nodes from
        /// dialog, then the subhead texts, button text and bottom-info children from their parents.
        /// A parent must therefore be found before its children.
        /// </summary>
        protected override void InitializeComponents()
        {

            _collectiblesSetPopup = _sceneObject.FindById<ControlNode>("CollectiblesSetPopup");
            _dialog = _collectiblesSetPopup.FindById<ContainerNode>("dialog");
            _coinsAmountTxt = _dialog.FindById<LayeredBitmap2TextNode>("coinsAmountTxt");
            _clansAmountTxt = _dialog.FindById<LayeredBitmap2TextNode>("clansAmountTxt");
            _setLogo = _dialog.FindById<ContainerNode>("setLogo");
            _subheadTxt = _dialog.FindById<ControlNode>("subheadTxt");
            _collectBtn = _dialog.FindById<ButtonNode>("collectBtn");
            _bottomInfoCon = _dialog.FindById<ControlNode>("bottomInfoCon");
            _closeBtn = _dialog.FindById<ButtonNode>("CloseBtn");
            _coinsBounds = _dialog.FindById<ContainerNode>("CoinsBounds");
            // FindAllById collects every node with this id into a read-only collection instead of
            // returning a single node.
            _dialogheaderTxt_setCompleted = _dialog.FindAllById<BitmapTextNode>("headerTxt_setCompleted");
            _subHeaderTxt_clanDidIt = _subheadTxt.FindById<BitmapTextNode>("subHeaderTxt_clanDidIt");
            _subHeaderTxt_clanDidIt2 = _subheadTxt.FindById<BitmapTextNode>("subHeaderTxt_clanDidIt2");
            _btnTxt = _collectBtn.FindById<ControlNode>("btnTxt");
            _ckx_share = _bottomInfoCon.FindById<CheckBoxNode>("ckx_share");
            _checkboxText = _bottomInfoCon.FindById<MultilineBitmapTextNode>("checkboxText");
            _bottomText_coinsAlreadyAdded = _bottomInfoCon.FindById<BitmapTextNode>("bottomText_coinsAlreadyAdded");
            _btnText_collectNow = _btnTxt.FindById<BitmapTextNode>("btnText_collectNow");
            _btnText_awesome = _btnTxt.FindById<BitmapTextNode>("btnText_awesome");
            base.InitializeComponents();            
        }

        #endregion

    }
}
