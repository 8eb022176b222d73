// Stand-in for the framework's maintenance popup with a title (BRITEVEX.CommonViews.Popups.MaintenanceWithTitlePopup):
// tells the player a service is under maintenance (WithText sets its txt_message); its OK button (btn_ok) closes it.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/Maintenance/sceneMaintenanceWithTitlePopup.object")]
    public class MaintenanceWithTitlePopup : PopupV3<Unit>
    {
        public MaintenanceWithTitlePopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(Unit.Nothing);
        }

        public ButtonNode ButtonOk { get; private set; }

        public BitmapTextNode Message { get; private set; }

        public MaintenanceWithTitlePopup WithText(string message)
        {
            Message.Text = message;
            return this;
        }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            Message = _sceneObject.FindById<BitmapTextNode>("txt_message");
            base.InitializeComponents();
        }
    }
}
