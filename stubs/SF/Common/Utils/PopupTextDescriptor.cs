// Stand-in for the framework's popup texts (SF.Common.Utils.PopupTextDescriptor): a popup's title, message and button
// text.
namespace SF.Common.Utils
{
    public class PopupTextDescriptor
    {
        /// <summary>The button's text, named buttonText or (as some callers name it) okText.</summary>
        public PopupTextDescriptor(string title, string text, string buttonText = null, string okText = null)
        {
            Title = title;
            Message = text;
            ButtonText = buttonText ?? okText;
        }

        public string Title { get; }

        public string Message { get; }

        public string ButtonText { get; }
    }
}
