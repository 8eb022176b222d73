/*
 * Generated half of the chest tile view. InitializeComponents looks up the scene nodes by id and
 * stores them in the fields declared in the other half. The helper methods post named show and
 * hide events to the state machines of two of those nodes. The event names and node ids must match
 * those defined in the scene file.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.UI
{
    public partial class ClanRewardChestItemView
    {
        #region Events

        #endregion


        #region State Machine Methods

        public void CurrentPointsConteiner_Hide()
        {
            // The string is the event name in the node's state machine. The presenter-facing
            // setters use only the show events.
            _currentPointsConteiner.PostStateMachineEvent("hide");
        }
        public void CurrentPointsConteiner_Show()
        {
            _currentPointsConteiner.PostStateMachineEvent("show");
        }

        public void ClanPoints_Hide()
        {
            _clanPoints.PostStateMachineEvent("hide");
        }

        public void ClanPoints_Show()
        {
            _clanPoints.PostStateMachineEvent("show");
        }


        #endregion

        #region View Loading

        protected override void InitializeComponents()
        {
            _progressBar = _sceneObject.FindById<ProgressBarNode>("progressBar");
            _chestHolder = _sceneObject.FindById<ControlNode>("chestHolder");
            _clanPoints = _sceneObject.FindById<ControlNode>("clanPoints");
            _benefitHolder = _sceneObject.FindById<ControlNode>("benefitHolder");
            // This node and the two text nodes below are searched within nodes found earlier, so
            // the lookup order matters. Hiding _progressBar also hides this container, because it
            // is a child of the bar.
            _currentPointsConteiner = _progressBar.FindById<ControlNode>("currentPointsConteiner");
            _clanPointsTxt = _clanPoints.FindById<BitmapTextNode>("clanPointsTxt");
            _currentClanPointsTxt = _currentPointsConteiner.FindById<BitmapTextNode>("currentClanPointsTxt");

            // The base call comes after every field has been assigned.
            base.InitializeComponents();
        }

        #endregion
   }
}
