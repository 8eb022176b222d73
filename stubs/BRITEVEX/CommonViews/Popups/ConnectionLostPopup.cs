// Stand-in for the framework's connection lost popup (BRITEVEX.CommonViews.Popups.ConnectionLostPopup): tells the
// player the connection is lost (txt_title, txt_message; the Set* calls choose the texts); OK (btn_ok) closes it.
using BRITEVEX.TextResources;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/ConnectionLost/sceneConnectionLostPopup.object")]
    public class ConnectionLostPopup : PopupV3<Unit>, IConnectionLostPopup
    {
        public ConnectionLostPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(Unit.Nothing);
        }

        public ButtonNode ButtonOk { get; private set; }

        public BitmapTextNode Title { get; private set; }

        public BitmapTextNode Message { get; private set; }

        public ConnectionLostPopup SetGenericErrorText()
        {
            Title.Text = AppResources.Popups_genericError;
            return this;
        }

        public ConnectionLostPopup SetLocalConnectionErrorText()
        {
            Message.Text = AppResources.Popups_localConnectionError;
            return this;
        }

        /// <summary>The message that the machine of that name could not be downloaded.</summary>
        public ConnectionLostPopup SetMachineDownloadErrorText(string machineName)
        {
            Message.Text = string.Format(AppResources.Popups_machineDownloadError, machineName);
            return this;
        }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            Title = _sceneObject.FindById<BitmapTextNode>("txt_title");
            Message = _sceneObject.FindById<BitmapTextNode>("txt_message");
            Title.Text = AppResources.Popups_connectionLost;
            base.InitializeComponents();
        }
    }
}
