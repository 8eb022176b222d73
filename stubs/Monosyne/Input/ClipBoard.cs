// Stand-in for the device's clipboard behind the Monosyne engine's IClipBoard: holds the text last put on it.
namespace Monosyne.Input
{
    public class ClipBoard : IClipBoard
    {
        public string Text { get; private set; }

        public void SetText(string text) => Text = text;

        public string GetText() => Text;
    }
}
