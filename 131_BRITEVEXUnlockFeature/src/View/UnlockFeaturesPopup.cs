/*
 * View class for the unlock popup scene. InitializeComponents finds the container node by id, then
 * the feature node and both buttons inside it. The constructor shows the container and wires up
 * the buttons. The controller first checks HasStateId, then WithState selects the feature's state
 * before the popup is shown. Each button resets the container state and closes the popup with its
 * own result.
 */
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using Monosyne.Events;
using Monosyne.Ext;

namespace BRITEVEX.UnlockFeature.View
{
    /// <summary>
    /// The attribute names the scene resource the popup is built from.
    /// </summary>
    [SceneResource("Popups/UnlockedFeatures/sceneUnlock@.object", ScreenConstructor.View, SceneVersion.Small)]
    public class UnlockFeaturesPopup : PopupV3<UnlockFeaturePopupResult>
    {
        public ControlNode _unlockedPopups;
        public ControlNode _unlockedFeature;
        public ButtonNode _btn_checkIt;
        public ButtonNode _closeBtn;

        public UnlockFeaturesPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            UnlockedPopups_Show();
            _closeBtn.Clicked += CloseButtonClicked;
            _btn_checkIt.Clicked += CheckItOutButtonClicked;
        }

        public bool HasStateId(string state)
        {
            // Searches only the direct children of the feature node's state machine for a matching
            // id.
            return _unlockedFeature.StateMachine.Children.Any(s => s.Id == state);
        }

        public UnlockFeaturesPopup WithState(string state)
        {
            // Returns this so the call can be chained into ShowPopup.
            _unlockedFeature.StateMachine.SendEvent(new ParamEvent<string>(state));
            return this;
        }

        private void CloseButtonClicked()
        {
            UnlockedPopups_Defualt();
            // Close makes the controller log the closed event and do nothing else.
            DoClose(UnlockFeaturePopupResult.Close);
        }

        private void CheckItOutButtonClicked()
        {
            UnlockedPopups_Defualt();
            // CheckItOut makes the controller log the event and run the feature's action.
            DoClose(UnlockFeaturePopupResult.CheckItOut);
        }

        /// <summary>
        /// Each of these helpers posts one named event to its node's state machine.
        /// </summary>
        public void UnlockedPopups_Defualt() => _unlockedPopups.PostStateMachineEvent("defualt");

        public void UnlockedPopups_Show() => _unlockedPopups.PostStateMachineEvent("show");

        public void UnlockedFeature_351() => _unlockedFeature.PostStateMachineEvent("351"); //collect all stickers

        public void UnlockedFeature_204() => _unlockedFeature.PostStateMachineEvent("204"); //competition

        public void UnlockedFeature_78() => _unlockedFeature.PostStateMachineEvent("78"); //breakpiggybank

        public void UnlockedFeature_388() => _unlockedFeature.PostStateMachineEvent("388");

        public void Btn_checkIt_Up() => _btn_checkIt.PostStateMachineEvent("up");

        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");

        protected override void InitializeComponents()
        {
            // The later lookups search within unlockedPopups, so these ids must sit under that
            // node.
            _unlockedPopups = _sceneObject.FindById<ControlNode>("unlockedPopups");
            _unlockedFeature = _unlockedPopups.FindById<ControlNode>("unlockedFeature");
            _btn_checkIt = _unlockedPopups.FindById<ButtonNode>("btn_checkIt");
            _closeBtn = _unlockedPopups.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
    }
}
