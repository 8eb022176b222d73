/*
 * A popup view that finds its child nodes by id in a loaded scene and turns clicks on the collect
 * and close buttons into CollectClicked and CloseClicked events for whoever drives it.
 * InitializeComponents fills the node fields, the constructor then attaches the button handlers,
 * and OnDeinitialize removes them. Whether the popup shows coins only or coins with extra rewards
 * is chosen by posting named events to the popup node's state machine. The coin amount is set as
 * ready-made text.
 */
using SF.Common.UI.ModelView;
using System;
using SF.Common.UI;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.View
{
    [SceneResource("SlotoCardsVer2/Album/Popups/FinishSet/sceneSCPopupsFinishSet@.object", ScreenConstructor.NoFade)]
    public class SetCompletionView : PopupV3<Unit>, ISetCompletionView
    {
        /// <summary>
        /// The node fields are set only in InitializeComponents and stay null until it has run.
        /// </summary>
        public ControlNode _collectiblesSetPopup;
        public ContainerNode _dialog;
        public BitmapTextNode _amountTxt;
        public ContainerNode _setLogo;
        public BitmapTextNode _subHeader_completingSet;
        public ButtonNode _collectBtn;
        public CheckBoxNode _ckx_share;
        public MultilineBitmapTextNode _checkboxText;
        public ButtonNode _closeBtn;
        public ContainerNode _coinsBounds;
        public ContainerNode _additionalPrize;
        public BitmapTextNode _btnText_collectNow;

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action CollectClicked = () => { };
        public event Action CloseClicked = () => { };

        public SetCompletionView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // This body reads _closeBtn and _collectBtn, so it depends on InitializeComponents
            // having run before it.
            _closeBtn.Clicked += OnCloseClicked;
            _collectBtn.Clicked += OnCollectClicked;
        }

        protected override void OnDeinitialize()
        {
            // Removes the same handlers the constructor added, so the button nodes keep no
            // reference to this view afterwards.
            _closeBtn.Clicked -= OnCloseClicked;
            _collectBtn.Clicked -= OnCollectClicked;

            base.OnDeinitialize();
        }

        /// <summary>
        /// The back button takes the same path as the close button.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseClicked();
        }

        public Game SceneGame => Game;
        public ContainerNode LogoContainer => _setLogo;
        public ContainerNode CoinsTarget => _coinsBounds;
        public CheckBoxNode CheckBox => _ckx_share;
        public ContainerNode ExtraRewards => _additionalPrize;

        /// <summary>
        /// Picks the coins-only state of the popup, while ShowExtraRewards picks the state that
        /// also uses the additional prize container.
        /// </summary>
        public void ShowCoinsOnly()
        {
            CollectiblesSetPopup_ShowSetPopup();
        }

        public void ShowExtraRewards()
        {
            CollectiblesSetPopup_ShowSetAdditionalRewardsPopup();
        }

        /// <summary>
        /// The string is shown exactly as given, so the caller must format the amount.
        /// </summary>
        public void SetCoinsReward(string rewardAmount)
        {
            _amountTxt.TextRenderer.Text = rewardAmount;
        }

        private void OnCollectClicked()
        {
            CollectClicked();
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }

        #region ##### SUBNODES RELATED #####

        #region ##### Show Methods #####

        public void CollectiblesSetPopup_ShowSetPopup()
        {
            // The event name must match a state machine event defined in the scene, or no
            // transition takes place.
            _collectiblesSetPopup.PostStateMachineEvent("ShowSetPopup");
        }

        public void CollectiblesSetPopup_ShowSetPopupFadeOut()
        {
            _collectiblesSetPopup.PostStateMachineEvent("ShowSetPopupFadeOut");
        }

        public void CollectiblesSetPopup_ShowSetAdditionalRewardsPopup()
        {
            _collectiblesSetPopup.PostStateMachineEvent("ShowSetAdditionalRewardsPopup");
        }

        public void CollectiblesSetPopup_ShowSetAdditionalRewardsPopupFadeOut()
        {
            _collectiblesSetPopup.PostStateMachineEvent("ShowSetAdditionalRewardsPopupFadeOut");
        }

        #endregion ##### Show Methods #####

        #region ##### Button Methods #####

        /// <summary>
        /// These methods post hover and up events to single button state machines, and nothing
        /// inside this class calls them.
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

        #endregion ##### Button Methods #####

        #endregion ##### SUBNODES RELATED #####

        protected override void InitializeComponents()
        {
            // Every lookup uses an id that must exist in the scene. Most nodes are searched inside
            // the dialog node, and the collect button's label is searched inside the button
            // itself.
            _collectiblesSetPopup = _sceneObject.FindById<ControlNode>("CollectiblesSetPopup");
            _dialog = _collectiblesSetPopup.FindById<ContainerNode>("dialog");
            _amountTxt = _dialog.FindById<BitmapTextNode>("AmountTxt");
            _setLogo = _dialog.FindById<ContainerNode>("setLogo");
            _subHeader_completingSet = _dialog.FindById<BitmapTextNode>("subHeader_completingSet");
            _collectBtn = _dialog.FindById<ButtonNode>("collectBtn");
            _ckx_share = _dialog.FindById<CheckBoxNode>("ckx_share");
            _checkboxText = _dialog.FindById<MultilineBitmapTextNode>("checkboxText");
            _closeBtn = _dialog.FindById<ButtonNode>("CloseBtn");
            _coinsBounds = _dialog.FindById<ContainerNode>("CoinsBounds");
            _additionalPrize = _dialog.FindById<ContainerNode>("additionalPrize");
            _btnText_collectNow = _collectBtn.FindById<BitmapTextNode>("btnText_collectNow");
            base.InitializeComponents();
        }

        /// <summary>
        /// Exposes the base IsDisposed through the interface, so the view factory can skip views
        /// that are already disposed.
        /// </summary>
        bool ISetCompletionView.IsDisposed => IsDisposed;
    }
}
