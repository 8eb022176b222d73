// Stand-in for the framework's update-required popup (BRITEVEX.CommonViews.Popups.MandatoryDownloadRequiredPopup): tells
// the player that a feature needs a newer version of the game from the store (txt_title, txt_message); OK (btn_ok) and
// the close button (btn_close) close it.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/MandatoryDownload/sceneMandatoryDownloadRequiredPopup.object")]
    public class MandatoryDownloadRequiredPopup : PopupV3<Unit>
    {
        public MandatoryDownloadRequiredPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(Unit.Nothing);
            ButtonClose.Clicked += () => DoClose(Unit.Nothing);
        }

        public ButtonNode ButtonOk { get; private set; }

        public ButtonNode ButtonClose { get; private set; }

        public BitmapTextNode Title { get; private set; }

        public BitmapTextNode Message { get; private set; }

        /// <summary>Names the feature that needs the update and the store to get it from.</summary>
        public MandatoryDownloadRequiredPopup ForGameAndStore(string featureName, string storeName)
        {
            Title.Text = "Update Required";
            Message.Text = string.Format("Please update the game from {1} to play {0}.", featureName, storeName);
            return this;
        }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            ButtonClose = _sceneObject.FindById<ButtonNode>("btn_close");
            Title = _sceneObject.FindById<BitmapTextNode>("txt_title");
            Message = _sceneObject.FindById<BitmapTextNode>("txt_message");
            base.InitializeComponents();
        }
    }
}
