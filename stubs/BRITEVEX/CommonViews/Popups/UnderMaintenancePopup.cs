// Stand-in for the framework's maintenance popup (BRITEVEX.CommonViews.Popups.UnderMaintenancePopup): tells the player a
// feature is under maintenance, with a title (txt_title) and two lines (txt_line1, txt_line2); OK (btn_ok) closes it
// with Ok, the close button (btn_close) with Close.
using BRITEVEX.Common;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/UnderMaintenance/sceneUnderMaintenancePopup.object")]
    public class UnderMaintenancePopup : PopupV3<GenericPopupResult>
    {
        public UnderMaintenancePopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(GenericPopupResult.Ok);
            ButtonClose.Clicked += () => DoClose(GenericPopupResult.Close);
        }

        public ButtonNode ButtonOk { get; private set; }

        public ButtonNode ButtonClose { get; private set; }

        public BitmapTextNode Title { get; private set; }

        public BitmapTextNode Line1 { get; private set; }

        public BitmapTextNode Line2 { get; private set; }

        public UnderMaintenancePopup WithTitle(string title)
        {
            Title.Text = title;
            return this;
        }

        public UnderMaintenancePopup WithText(string line1, string line2)
        {
            Line1.Text = line1;
            Line2.Text = line2;
            return this;
        }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            ButtonClose = _sceneObject.FindById<ButtonNode>("btn_close");
            Title = _sceneObject.FindById<BitmapTextNode>("txt_title");
            Line1 = _sceneObject.FindById<BitmapTextNode>("txt_line1");
            Line2 = _sceneObject.FindById<BitmapTextNode>("txt_line2");
            base.InitializeComponents();
        }
    }
}
