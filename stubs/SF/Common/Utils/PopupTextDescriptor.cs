// Stand-in for the framework's popup texts (SF.Common.Utils.PopupTextDescriptor): a popup's title, message and button
// text.
namespace SF.Common.Utils
{
    public class PopupTextDescriptor
    {
        public PopupTextDescriptor(string title, string text, string buttonText)
        {
            Title = title;
            Message = text;
            ButtonText = buttonText;
        }

        public string Title { get; }

        public string Message { get; }

        public string ButtonText { get; }
    }
}
