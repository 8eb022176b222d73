/*
 * Generated half of the reward page popup. InitializeComponents looks up the scene nodes by id,
 * including the six reward holders used for bundle images. The helper methods post named events to
 * the state machines of the coin position, plus-bundle, fire animation and back button nodes. Of
 * the state events, only coinsWithBundle, showPlusBundle and showAnim are used by the popup's
 * interface methods. The default, hide and up events are not used there. Event names and ids must
 * match the scene file.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.UI
{
    public partial class ClanRewardPagePopup
    {
        #region Events

        #endregion


        #region State Machine Methods

        public void CoinsPosition_CoinsDefault()
        {
            // The default coin layout is never posted by this popup's own methods; only the
            // with-bundle state is set by CoinsPositionWithBundles.
            _coinsPosition.PostStateMachineEvent("coinsDefault");
        }
        public void CoinsPosition_CoinsWithBundle()
        {
            _coinsPosition.PostStateMachineEvent("coinsWithBundle");
        }

        public void PlusBundle_HidePlusBundle()
        {
            _plusBundle.PostStateMachineEvent("hidePlusBundle");
        }
        public void PlusBundle_ShowPlusBundle()
        {
            _plusBundle.PostStateMachineEvent("showPlusBundle");
        }

        public void FireAnim_HideAnim()
        {
            _fireAnim.PostStateMachineEvent("hideAnim");
        }
        public void FireAnim_ShowAnim()
        {
            _fireAnim.PostStateMachineEvent("showAnim");
        }

        /// <summary>
        /// Posts the up event to the back button's state machine. Closing is driven by the tap
        /// handler, not by this method.
        /// </summary>
        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }


        #endregion

        #region View Loading

        protected override void InitializeComponents()
        {
            _bottomChestsHolder = _sceneObject.FindById<ControlNode>("bottomChestsHolder");
            _coinsPosition = _sceneObject.FindById<ControlNode>("coinsPosition");
            _currentChestsHolder = _sceneObject.FindById<ControlNode>("currentChestsHolder");
            _fireAnim = _sceneObject.FindById<ControlNode>("fireAnim");
            _backBtn = _sceneObject.FindById<ButtonNode>("backBtn");
            _headerTxt = _sceneObject.FindById<BitmapTextNode>("headerTxt");
            _headerTitleTxt = _sceneObject.FindById<BitmapTextNode>("headerTitleTxt");
            // The text, the reward holders and the plus indicator are searched within
            // _coinsPosition, so that node must be found first.
            _coinsRewardTxt = _coinsPosition.FindById<BitmapTextNode>("coinsRewardTxt");
            // There are exactly six holders, which caps how many bundle images the page can place.
            _rewardHolder0 = _coinsPosition.FindById<ContainerNode>("rewardHolder0");
            _rewardHolder1 = _coinsPosition.FindById<ContainerNode>("rewardHolder1");
            _rewardHolder2 = _coinsPosition.FindById<ContainerNode>("rewardHolder2");
            _rewardHolder3 = _coinsPosition.FindById<ContainerNode>("rewardHolder3");
            _rewardHolder4 = _coinsPosition.FindById<ContainerNode>("rewardHolder4");
            _rewardHolder5 = _coinsPosition.FindById<ContainerNode>("rewardHolder5");
            _plusBundle = _coinsPosition.FindById<ControlNode>("plusBundle");

            base.InitializeComponents();
        }

        #endregion
   }
}
