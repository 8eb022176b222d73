// Stand-in for the Monosyne engine's bitmap-font text node: a text node (TextRendererNode) that keeps the text it shows
// (Text is its TextRenderer's text).
namespace Monosyne.Scene.V3
{
    public class BitmapTextNode : TextRendererNode
    {
        public BitmapTextNode(Game game) : base(game)
        {
        }

        public string Text
        {
            get => TextRenderer.Text;
            set => TextRenderer.Text = value;
        }
    }
}
