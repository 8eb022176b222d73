/*
 * Drives a coins-only popup shown when a shiny card set is completed, built from a scene object
 * whose child nodes are looked up by id. InitializeComponents fills the node fields, the
 * constructor then wires the two buttons to the CollectClicked and CloseClicked events, and
 * OnDeinitialize removes those handlers again. Callers set the reward text with SetCoinsReward and
 * reach the logo and coin-bounds nodes through LogoContainer and CoinsTarget. Animations play by
 * posting named events to the state machines of the popup root and its buttons.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect.View;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.View
{
    /// <summary>
    /// The scene resource named here is the object that InitializeComponents searches by id, so
    /// each id used there must exist in it.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Album/Popups/ShinyFinishSet/sceneSCShinyPopupsFinishSetCoinsOnly@.object")]
    public class ShinySetCompletedCoinsOnlyView : PopupV3<Unit>, IShinySetCompletedView
    {
        /// <summary>
        /// Root control of the popup; every whole-popup animation method posts its event to this
        /// node's state machine.
        /// </summary>
        public ControlNode _shinySetPopupCoinsOnly;
        public ContainerNode _dialog;
        public ContainerNode _setLogo;
        public BitmapTextNode _subHeader_completingSet;
        public LayeredBitmap3TextNode _amountTxt;
        public ButtonNode _collectBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _coinsBounds;
        /// <summary>
        /// Every header text node inside the dialog that shares the id headerTxt, kept as a group
        /// rather than as one node.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _dialogheaderTxt;
        public BitmapTextNode _btnText_collectNow;

        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscriber does nothing
        /// instead of throwing on a null delegate.
        /// </summary>
        public event System.Action CollectClicked = () => { };
        public event System.Action CloseClicked = () => { };

        /// <summary>
        /// Explicit implementation so the interface member reports the popup's own disposed flag.
        /// </summary>
        bool IShinySetCompletedView.IsDisposed => IsDisposed;

        public ShinySetCompletedCoinsOnlyView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // _closeBtn and _collectBtn are dereferenced here, so they must already be looked up
            // by the time the base constructor returns, or this line throws a
            // NullReferenceException.
            _closeBtn.Clicked += OnCloseClicked;
            _collectBtn.Clicked += OnCollectClicked;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
        }

        protected override void OnDeinitialize()
        {
            // Mirrors the constructor's subscriptions, so the buttons keep no handler pointing at
            // a deinitialized popup.
            _closeBtn.Clicked -= OnCloseClicked;
            _collectBtn.Clicked -= OnCollectClicked;
            base.OnDeinitialize();
        }

        protected override void OnBackButton()
        {
            // The back button takes the same path as the close button, so CloseClicked subscribers
            // handle both.
            OnCloseClicked();
        }

        public Game SceneGame => this.Game;

        public ContainerNode LogoContainer => _setLogo;

        public ContainerNode CoinsTarget => _coinsBounds;

        public void SetCoinsReward(string rewardAmount)
        {
            // The text is shown exactly as given, so any formatting of the amount is left to the
            // caller.
            _amountTxt.TextRenderer.Text = rewardAmount;
        }

        public void TransitionSetCompleted()
        {
            ShinySetPopupCoinsOnly_ShowSetTransition();
        }

        private void OnCollectClicked()
        {
            CollectClicked();
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }

        // animations
        public void ShinySetPopupCoinsOnly_ShowSetPopup()
        {
            // These methods only post a named event. What happens next depends on the state
            // machine set up in the scene, so each event name must match one that it defines.
            _shinySetPopupCoinsOnly.PostStateMachineEvent("ShowSetPopup");
        }
        public void ShinySetPopupCoinsOnly_ShowSetPopupFadeOut()
        {
            _shinySetPopupCoinsOnly.PostStateMachineEvent("ShowSetPopupFadeOut");
        }
        public void ShinySetPopupCoinsOnly_ShowSetTransition()
        {
            _shinySetPopupCoinsOnly.PostStateMachineEvent("showSetTransition");
        }

        public void CollectBtn_NoSoundHover()
        {
            // The button methods post their event names to each button's own state machine; no
            // state is kept on the C# side.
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

        protected override void InitializeComponents()
        {
            // Lookups go from the scene root to the popup, then to the dialog under it, and the
            // collect text is found inside the collect button. Each step therefore depends on the
            // one before it having found its node.
            _shinySetPopupCoinsOnly = _sceneObject.FindById<ControlNode>("ShinySetPopupCoinsOnly");
            _dialog = _shinySetPopupCoinsOnly.FindById<ContainerNode>("dialog");
            _setLogo = _dialog.FindById<ContainerNode>("setLogo");
            _subHeader_completingSet = _dialog.FindById<BitmapTextNode>("subHeader_completingSet");
            _amountTxt = _dialog.FindById<LayeredBitmap3TextNode>("AmountTxt");
            _collectBtn = _dialog.FindById<ButtonNode>("collectBtn");
            _closeBtn = _dialog.FindById<ButtonNode>("CloseBtn");
            _coinsBounds = _dialog.FindById<ContainerNode>("CoinsBounds");
            _dialogheaderTxt = _dialog.FindAllById<BitmapTextNode>("headerTxt");
            _btnText_collectNow = _collectBtn.FindById<BitmapTextNode>("btnText_collectNow");

            base.InitializeComponents();
        }
    }
}
