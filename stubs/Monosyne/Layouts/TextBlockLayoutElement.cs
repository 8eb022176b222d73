// Stand-in for the Monosyne engine's layout element of a text block (Monosyne.Layouts.TextBlockLayoutElement): the
// size its layout group gives it by preference (kept; nothing is laid out here).
namespace Monosyne.Layouts
{
    public class TextBlockLayoutElement : ILayoutElement
    {
        public Size PrefferedSize { get; set; }
    }
}
