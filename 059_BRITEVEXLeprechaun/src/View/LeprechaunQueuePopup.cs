/*
 * Shows a popup with OK and close buttons and returns a bool: OK closes with true, while the close
 * button and the back button close with false. InitializeComponents finds the nodes by id, the
 * constructor hooks the click handlers and Dispose removes them. The other public methods post
 * state machine events to the popup and its buttons.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Leprechaun.View
{
    [SceneResource("Leprechaun/LeprechaunPopups/sceneQueuePopup@.object")]
    public class LeprechaunQueuePopup : PopupV3<bool>
    {
        public ControlNode _popup;
        public ButtonNode _okBtn;
        public MultilineBitmapTextNode _txt7FinishPopup;
        public ButtonNode _closeBtn;

        /// <summary>
        /// Uses _closeBtn and _okBtn without assigning them, relying on InitializeComponents having
        /// run during base construction.
        /// </summary>
        public LeprechaunQueuePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _closeBtn.Clicked += OnClose;
            _okBtn.Clicked += OnOk;
        }

        protected override void OnBackButton()
        {
            DoClose(false);
        }

        private void OnOk()
        {
            DoClose(true);
        }

        private void OnClose()
        {
            DoClose(false);
        }

        /// <summary>
        /// Handlers are unhooked after base disposal, so both button fields must still be set here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _closeBtn.Clicked -= OnClose;
            _okBtn.Clicked -= OnOk;
        }

        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }

        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }

        public void OkBtn_NoSoundHover()
        {
            _okBtn.PostStateMachineEvent("noSoundHover");
        }

        public void OkBtn_YesSoundHover()
        {
            _okBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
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
        /// _popup is found first because the other three nodes are searched beneath it; the base
        /// call comes after the lookups.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _txt7FinishPopup = _popup.FindById<MultilineBitmapTextNode>("txt7FinishPopup");
            _closeBtn = _popup.FindById<ButtonNode>("closeBtn");
            base.InitializeComponents();
        }
    }
}
