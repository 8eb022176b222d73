// Stand-in for the framework's notifications confirmation popup (BRITEVEX.CommonViews.Popups): tells the player that
// notifications are off; OK (btn_ok) closes it with Ok, the close button (btn_close) with Close.
using BRITEVEX.Common;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/NotificationsConfirmation/sceneNotificationsConfirmationPopup.object")]
    public class NotificationsConfirmationPopup : PopupV3<GenericPopupResult>
    {
        public NotificationsConfirmationPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(GenericPopupResult.Ok);
            ButtonClose.Clicked += () => DoClose(GenericPopupResult.Close);
        }

        public ButtonNode ButtonOk { get; private set; }

        public ButtonNode ButtonClose { get; private set; }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            ButtonClose = _sceneObject.FindById<ButtonNode>("btn_close");
            base.InitializeComponents();
        }
    }
}
