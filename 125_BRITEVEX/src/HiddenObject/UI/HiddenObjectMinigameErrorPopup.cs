/*
 * Defines the popup shown when the hidden-object minigame is unavailable. It is built from a V3
 * scene resource and returns no meaningful result (Unit). Its single close button is found by id
 * during component initialization and passed to the base popup's close handling. The remaining
 * public methods only post named events to that button's state machine.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.HiddenObject.UI
{
    [SceneResource("HO/Popup/NotAvailable/scenePopupError.object", ScreenConstructor.Exclusive, SceneVersion.V3)]
    public class HiddenObjectMinigameErrorPopup : PopupV3<Unit>
    {
        public ButtonNode _closeBtn;

        public HiddenObjectMinigameErrorPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            HandleCloseButton(_closeBtn);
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
            // The button is looked up in the scene object before base initialization runs.
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
