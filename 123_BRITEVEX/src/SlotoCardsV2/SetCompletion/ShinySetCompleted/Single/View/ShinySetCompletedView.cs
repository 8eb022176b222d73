/*
 * Popup view for the shiny set completed flow, loaded from the scene resource named in its
 * attribute. InitializeComponents finds the scene nodes by id and stores them in the public
 * fields, and the constructor hooks the collect and close buttons, turning their clicks, and the
 * back button, into the CollectClicked and CloseClicked events. The presenter and its components
 * use the accessors for the logo, coin target, extra prize container and game, write the coin
 * amount, and start the set transition by posting an event to the popup's state machine. The
 * button handlers are removed in OnDeinitialize.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect.View;
using System;
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.View
{
    /// <summary>
    /// The view factory loads this class through this attribute, passing SceneResourceAttribute as
    /// its type argument.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Album/Popups/ShinyFinishSet/sceneSCShinyPopupsFinishSet@.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class ShinySetCompletedView : PopupV3<Unit>, IShinySetCompletedView, IShinySetCompletedCollectView, IShinySetCompletedExtraRewardsView
    {
        /// <summary>
        /// Assigned in InitializeComponents from the scene by node id.
        /// </summary>
        public ControlNode _shinySetPopup;
        public ContainerNode _dialog;
        public ContainerNode _setLogo;
        public BitmapTextNode _subHeader_completingSet;
        public LayeredBitmap3TextNode _amountTxt;
        public ContainerNode _additionalPrize;
        public ButtonNode _collectBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _coinsBounds;
        /// <summary>
        /// Holds every node with the id headerTxt, since FindAllById can return more than one.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _dialogheaderTxt;
        public BitmapTextNode _btnText_collectNow;

        /// <summary>
        /// Empty default handlers let the events be raised without a null check when nobody has
        /// subscribed.
        /// </summary>
        public event Action CollectClicked = () => { };
        public event Action CloseClicked = () => { };

        /// <summary>
        /// The body uses the button fields, so they must already be set when the base constructor
        /// returns.
        /// </summary>
        public ShinySetCompletedView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _closeBtn.Clicked += OnCloseClicked;
            _collectBtn.Clicked += OnCollectClicked;
        }

        /// <summary>
        /// Handlers are removed before the base teardown so the buttons no longer hold references
        /// to this view.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _closeBtn.Clicked -= OnCloseClicked;
            _collectBtn.Clicked -= OnCollectClicked;
            base.OnDeinitialize();
        }

        /// <summary>
        /// The back button behaves like close, which the presenter sends to the same collect flow
        /// as the collect button.
        /// </summary>
        protected override void OnBackButton()
        {
            OnCloseClicked();
        }

        /// <summary>
        /// Exposes the base Game so the presenter can drive the count-up from its frame pulse and
        /// the extra rewards component can initialize with it.
        /// </summary>
        public Game SceneGame => Game;
        public ContainerNode LogoContainer => _setLogo;
        public ContainerNode CoinsTarget => _coinsBounds;
        public ContainerNode ExtraRewards => _additionalPrize;

        public void SetCoinsReward(string rewardAmount)
        {
            // Called with an empty string at setup and then with each count-up value.
            _amountTxt.TextRenderer.Text = rewardAmount;
        }

        public void TransitionSetCompleted()
        {
            // Called by the collect component, which then waits a fixed 1000 ms rather than for
            // this transition to finish.
            ShinySetPopup_ShowSetTransition();
        }

        private void OnCollectClicked()
        {
            CollectClicked();
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }

        #region ShinySetPopup
        /// <summary>
        /// These methods pass event names as written to PostStateMachineEvent; the transition event
        /// is showSetTransition with a lower case s, unlike the other two popup events.
        /// </summary>
        public void ShinySetPopup_ShowSetPopup()
        {
            _shinySetPopup.PostStateMachineEvent("ShowSetPopup");
        }

        public void ShinySetPopup_ShowSetPopupFadeOut()
        {
            _shinySetPopup.PostStateMachineEvent("ShowSetPopupFadeOut");
        }

        public void ShinySetPopup_ShowSetTransition()
        {
            _shinySetPopup.PostStateMachineEvent("showSetTransition");
        }
        #endregion

        #region CollectBtn
        /// <summary>
        /// Both buttons use the same three event names, posted to their own state machines.
        /// </summary>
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
        #endregion

        #region CloseBtn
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
        #endregion

        /// <summary>
        /// Lookups are nested: the dialog is found under ShinySetPopup, most nodes under the
        /// dialog, and the button text under the collect button, so moving a node in the scene
        /// changes which lookup has to find it; the base call comes after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _shinySetPopup = _sceneObject.FindById<ControlNode>("ShinySetPopup");
            _dialog = _shinySetPopup.FindById<ContainerNode>("dialog");
            _setLogo = _dialog.FindById<ContainerNode>("setLogo");
            _subHeader_completingSet = _dialog.FindById<BitmapTextNode>("subHeader_completingSet");
            _amountTxt = _dialog.FindById<LayeredBitmap3TextNode>("AmountTxt");
            _additionalPrize = _dialog.FindById<ContainerNode>("additionalPrize");
            _collectBtn = _dialog.FindById<ButtonNode>("collectBtn");
            _closeBtn = _dialog.FindById<ButtonNode>("CloseBtn");
            _coinsBounds = _dialog.FindById<ContainerNode>("CoinsBounds");
            _dialogheaderTxt = _dialog.FindAllById<BitmapTextNode>("headerTxt");
            _btnText_collectNow = _collectBtn.FindById<BitmapTextNode>("btnText_collectNow");
            base.InitializeComponents();
        }

        /// <summary>
        /// Explicit implementation forwards the interface's IsDisposed to the base property, which
        /// DisposeView checks before disposing.
        /// </summary>
        bool IShinySetCompletedView.IsDisposed => IsDisposed;
    }
}
