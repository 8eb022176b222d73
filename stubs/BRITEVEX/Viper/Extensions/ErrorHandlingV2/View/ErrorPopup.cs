// Stand-in for the framework's generic error popup (BRITEVEX.Viper.Extensions.ErrorHandlingV2.View): a blank
// placeholder scene whose "titleText", "messageText" and "okBtnText" labels show the popup's texts; its "okBtn" or
// "CloseBtn" closes it.
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;

namespace BRITEVEX.Viper.Extensions.ErrorHandlingV2.View
{
    public class ErrorPopup : PopupV3<Unit>
    {
        public BitmapTextNode _titleText;
        public BitmapTextNode _messageText;
        public BitmapTextNode _okBtnText;
        public ButtonNode _okBtn;
        public ButtonNode _closeBtn;

        public ErrorPopup(Game game, PopupTextDescriptor texts)
            : base(new ControlNode(game) { Id = "sceneErrorPopup", IsPlaceholder = true }, null)
        {
            _titleText.Text = texts?.Title ?? string.Empty;
            _messageText.Text = texts?.Message ?? string.Empty;
            _okBtnText.Text = texts?.ButtonText ?? string.Empty;
            _okBtn.Clicked += () => DoClose(Unit.Nothing);
            HandleCloseButton(_closeBtn);
        }

        protected override void InitializeComponents()
        {
            _titleText = _sceneObject.FindById<BitmapTextNode>("titleText");
            _messageText = _sceneObject.FindById<BitmapTextNode>("messageText");
            _okBtn = _sceneObject.FindById<ButtonNode>("okBtn");
            _okBtnText = _okBtn.FindById<BitmapTextNode>("okBtnText");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
