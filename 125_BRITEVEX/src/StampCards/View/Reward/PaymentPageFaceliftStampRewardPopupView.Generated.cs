/*
 * Binds the stamp reward popup's scene nodes to fields by id and gives one method per
 * state-machine event, so callers can drive the popup's animations by name. InitializeComponents
 * first resolves the two top-level nodes from the whole scene object, then searches inside those
 * nodes for their children, so each child lookup needs its parent field to be set already. Several
 * child nodes share an id with their parent, and one id matches several coin labels, which are
 * kept as a collection. Each event method posts one fixed event name, spelled exactly as written,
 * to one node's state machine.
 */
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.StampCards.View.Reward
{
    partial class PaymentPageFaceliftStampRewardPopupView
    {
        /// <summary>
        /// Initializes the components.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Only these two lookups search the whole scene object; every later lookup searches
            // inside _stampReward or one of its descendants, so these must run first.
            _stampReward = _sceneObject.FindById<ControlNode>("stampReward");
            _coinsBounds = _sceneObject.FindById<ControlNode>("CoinsBounds");
            _placeForStamp = _stampReward.FindById<ContainerNode>("placeForStamp");
            _stampCardContainer = _stampReward.FindById<ControlNode>("stampCardContainer");
            // This is the container node for the "you earned" text; the text node with the same id
            // inside it is fetched from it further down.
            _txtYouEarned = _stampCardContainer.FindById<ControlNode>("txtYouEarned");
            _txtSweet = _stampCardContainer.FindById<SpriteNode>("txtSweet");
            _txtCompletedStamp = _stampCardContainer.FindById<MultilineBitmapTextNode>("txtCompletedStamp");
            _btnCollect = _stampCardContainer.FindById<ButtonNode>("btnCollect");
            _btnClose = _stampCardContainer.FindById<ButtonNode>("btnClose");
            _txtCoin = _stampCardContainer.FindById<BitmapTextNode>("txtCoin");
            _multiplierTxt = _stampCardContainer.FindById<BitmapTextNode>("multiplierTxt");
            // FindAllById keeps every matching node, so several coin labels can share the id
            // "txtCoins"; SetRewardText writes the same value into all of them.
            _stampCardContainertxtCoins = _stampCardContainer.FindAllById<BitmapTextNode>("txtCoins");
            // Searching inside the _txtYouEarned container for its own id gives the inner
            // multiline text node as a separate field.
            _txtYouEarnedtxtYouEarned = _txtYouEarned.FindById<MultilineBitmapTextNode>("txtYouEarned");
            // The label inside the collect button uses the button's id, so it is looked up from
            // the button node rather than from the container.
            _btnCollectbtnCollect = _btnCollect.FindById<BitmapTextNode>("btnCollect");
            base.InitializeComponents();

        }

        #region H3 methods
        /// <summary>
        /// Hides StampReward_Hide
        /// </summary>
        public void StampReward_Hide()
        {
            // The event name here is lowercase "hide", while StampReward_StampCard posts
            // "StampCard" with a capital.
            this._stampReward.PostStateMachineEvent("hide");
        }
        /// <summary>
        ///  StampReward_StampCard
        /// </summary>
        public void StampReward_StampCard()
        {
            // ShowTitleText posts this to the root reward node before it starts the title
            // animation on the card container.
            this._stampReward.PostStateMachineEvent("StampCard");
        }
        /// <summary>
        /// Hides StampCardContainer_HideTxtSweet
        /// </summary>
        public void StampCardContainer_HideTxtSweet()
        {
            this._stampCardContainer.PostStateMachineEvent("hideTxtSweet");
        }
        /// <summary>
        ///  StampCardContainer_ShowTxtSweet
        /// </summary>
        public void StampCardContainer_ShowTxtSweet()
        {
            // The txtSweet title has show, static, scale and disappear events; the popup view
            // wraps show, scale and disappear as ShowTitleText, ScaleTitleText and
            // DisappearTitleText.
            this._stampCardContainer.PostStateMachineEvent("showTxtSweet");
        }
        /// <summary>
        ///  StampCardContainer_StaticTxtSweet
        /// </summary>
        public void StampCardContainer_StaticTxtSweet()
        {
            this._stampCardContainer.PostStateMachineEvent("staticTxtSweet");
        }
        /// <summary>
        ///  StampCardContainer_ScaleTxtSweet
        /// </summary>
        public void StampCardContainer_ScaleTxtSweet()
        {
            this._stampCardContainer.PostStateMachineEvent("scaleTxtSweet");
        }
        /// <summary>
        /// Hides StampCardContainer_DisappearTxtSweet
        /// </summary>
        public void StampCardContainer_DisappearTxtSweet()
        {
            this._stampCardContainer.PostStateMachineEvent("disappearTxtSweet");
        }
        /// <summary>
        ///  StampCardContainer_PopUpReward
        /// </summary>
        public void StampCardContainer_PopUpReward()
        {
            // ShowReward(StampType) posts this for Regular stamps, and the parameterless
            // ShowReward always posts it.
            this._stampCardContainer.PostStateMachineEvent("popUpReward");
        }
        /// <summary>
        ///  StampCardContainer_PopUpRewardMultiplier
        /// </summary>
        public void StampCardContainer_PopUpRewardMultiplier()
        {
            // ShowReward posts this for every stamp type other than Regular.
            this._stampCardContainer.PostStateMachineEvent("popUpRewardMultiplier");
        }
        /// <summary>
        ///  TxtYouEarned_Regular
        /// </summary>
        public void TxtYouEarned_Regular()
        {
            // ShowEarnedType posts "regular" for every type except Golden and "gold" for Golden.
            this._txtYouEarned.PostStateMachineEvent("regular");
        }
        /// <summary>
        ///  TxtYouEarned_Gold
        /// </summary>
        public void TxtYouEarned_Gold()
        {
            this._txtYouEarned.PostStateMachineEvent("gold");
        }
        /// <summary>
        ///  BtnCollect_NoSoundHover
        /// </summary>
        public void BtnCollect_NoSoundHover()
        {
            // The collect and close buttons take the same three events: hover without sound, hover
            // with sound, and up.
            this._btnCollect.PostStateMachineEvent("noSoundHover");
        }
        /// <summary>
        ///  BtnCollect_YesSoundHover
        /// </summary>
        public void BtnCollect_YesSoundHover()
        {
            this._btnCollect.PostStateMachineEvent("yesSoundHover");
        }
        /// <summary>
        ///  BtnCollect_Up
        /// </summary>
        public void BtnCollect_Up()
        {
            this._btnCollect.PostStateMachineEvent("up");
        }
        /// <summary>
        ///  BtnClose_NoSoundHover
        /// </summary>
        public void BtnClose_NoSoundHover()
        {
            this._btnClose.PostStateMachineEvent("noSoundHover");
        }
        /// <summary>
        ///  BtnClose_YesSoundHover
        /// </summary>
        public void BtnClose_YesSoundHover()
        {
            this._btnClose.PostStateMachineEvent("yesSoundHover");
        }
        /// <summary>
        ///  BtnClose_Up
        /// </summary>
        public void BtnClose_Up()
        {
            this._btnClose.PostStateMachineEvent("up");
        }
        #endregion
    }
}
