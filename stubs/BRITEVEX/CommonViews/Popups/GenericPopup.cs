// Stand-in for the framework's generic popup (BRITEVEX.CommonViews.Popups.GenericPopup): a title, a text and one
// button (WithOneButton sets them on txt_title, txt_message and btn_ok's txt_btn); the button closes it with Ok, the
// close button (btn_close) with Close.
using BRITEVEX.Common;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/Generic/sceneGenericPopup.object")]
    public class GenericPopup : PopupV3<GenericPopupResult>, IGenericPopup
    {
        public GenericPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(GenericPopupResult.Ok);
            ButtonClose.Clicked += () => DoClose(GenericPopupResult.Close);
        }

        public ButtonNode ButtonOk { get; private set; }

        public ButtonNode ButtonClose { get; private set; }

        /// <summary>The close button under the name the popups built on this one use.</summary>
        protected ButtonNode _closeBtn => ButtonClose;

        public BitmapTextNode Title { get; private set; }

        public BitmapTextNode Message { get; private set; }

        public BitmapTextNode ButtonText { get; private set; }

        public GenericPopup WithOneButton(string buttonText, string title, string message)
        {
            ButtonText.Text = buttonText;
            Title.Text = title;
            Message.Text = message;
            return this;
        }

        /// <summary>A text and one button, no title.</summary>
        /// <summary>One button, with the message's two lines (the second below the first).</summary>
        public GenericPopup WithOneButton(string buttonText, string title, string message, string secondLine) =>
            WithOneButton(buttonText, title, message + "\n" + secondLine);

        /// <summary>One button, with the message's three lines.</summary>
        public GenericPopup WithOneButton(string buttonText, string title, string message, string secondLine, string thirdLine) =>
            WithOneButton(buttonText, title, message + "\n" + secondLine + "\n" + thirdLine);

        /// <summary>The popup's message (below its title). After WithOneButton(button, title), as its callers chain it
        /// (the text given there is then the title).</summary>
        public GenericPopup WithText(string message)
        {
            if (string.IsNullOrEmpty(Title.Text))
                Title.Text = Message.Text;
            Message.Text = message;
            return this;
        }

        /// <summary>The popup has no close button: only its button closes it.</summary>
        public GenericPopup WithoutCloseButton()
        {
            ButtonClose.Visible = false;
            return this;
        }

        public GenericPopup WithOneButton(string buttonText, string message) => WithOneButton(buttonText, string.Empty, message);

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
