/*
 * Popup view for the recovery message, loaded from a scene resource. It finds its popup, text and
 * back button nodes by id and registers the back button for the base popup's close handling.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.Recovery.View
{
    [SceneResource("MiniGame/Elevator/Popups/Restoring/sceneRestoringPopup@.object",
        constructor: ScreenConstructor.MobileAndHDScene)]
    public class ElevatorMiniGameRecoveryPopupView : PopupV3<Unit>, IElevatorMiniGameRecoveryPopupView
    {
        public ControlNode _popup;
        public MultilineBitmapTextNode _txtWentWrong;
        public ButtonNode _btnBack;
        public BitmapTextNode _txtBackToTheShow;

        public ElevatorMiniGameRecoveryPopupView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // _btnBack is passed here, so it must already be assigned when the constructor body
            // runs.
            HandleCloseButton(_btnBack);
        }

        public void BtnBack_Up()
        {
            // Posts "up" to the button's state machine, as if the back button had been released.
            _btnBack.PostStateMachineEvent("up");
        }
        
        protected override void InitializeComponents()
        {
            // Lookups go downward from the scene object; the button text is found under the
            // button, so the button lookup must come first.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _txtWentWrong = _popup.FindById<MultilineBitmapTextNode>("txtWentWrong");
            _btnBack = _popup.FindById<ButtonNode>("btnBack");
            _txtBackToTheShow = _btnBack.FindById<BitmapTextNode>("txtBackToTheShow");
            base.InitializeComponents();
        }
    }
}
