// Stand-in for the Monosyne engine's text node: keeps the text it shows (Text is its TextRenderer's text).
namespace Monosyne.Scene.V3
{
    public class BitmapTextNode : AbstractTextRendererNode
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
