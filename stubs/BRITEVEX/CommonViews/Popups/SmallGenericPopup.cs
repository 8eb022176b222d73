// Stand-in for the framework's small generic popup (BRITEVEX.CommonViews.Popups.SmallGenericPopup): a one-line title,
// a message and one button (txt_title, txt_message, btn_ok's txt_btn); the button closes it with Ok, the close button
// (btn_close) with Close. Its scene is a blank placeholder.
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/Generic/sceneSmallGenericPopup.object")]
    public class SmallGenericPopup : PopupV3<GenericPopupResult>
    {
        public SmallGenericPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(GenericPopupResult.Ok);
            ButtonClose.Clicked += () => DoClose(GenericPopupResult.Close);
        }

        public ButtonNode ButtonOk { get; private set; }

        public ButtonNode ButtonClose { get; private set; }

        public BitmapTextNode Title { get; private set; }

        public BitmapTextNode Message { get; private set; }

        public BitmapTextNode ButtonText { get; private set; }

        /// <summary>The one button's text.</summary>
        public SmallGenericPopup WithOneButton(string buttonText)
        {
            ButtonText.Text = buttonText;
            return this;
        }

        /// <summary>The title on one line and the message under it.</summary>
        public SmallGenericPopup WithOneLineTitle(string title, string message)
        {
            Title.Text = title;
            Message.Text = message;
            return this;
        }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            ButtonClose = _sceneObject.FindById<ButtonNode>("btn_close");
            Title = _sceneObject.FindById<BitmapTextNode>("txt_title");
            Message = _sceneObject.FindById<BitmapTextNode>("txt_message");
            ButtonText = ButtonOk.FindById<BitmapTextNode>("txt_btn");
            base.InitializeComponents();
        }
    }
}
