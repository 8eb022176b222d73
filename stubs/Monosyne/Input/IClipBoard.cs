// Stand-in for the Monosyne engine's clipboard (Monosyne.Input.IClipBoard, the platform's ClipBoard).
namespace Monosyne.Input
{
    public interface IClipBoard
    {
        void SetText(string text);

        string GetText();
    }
}
