// Stand-in for the Monosyne engine's tile renderer (Monosyne.Renderers.TileRenderer): the size a tile node's image is
// repeated over and the offset it starts from (only kept: nothing is drawn here).
namespace Monosyne.Renderers
{
    public class TileRenderer
    {
        public Size Size { get; set; }

        public Vector2D Offset { get; set; }
    }
}
