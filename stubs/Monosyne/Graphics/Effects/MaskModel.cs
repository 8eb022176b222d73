// Stand-in for the Monosyne engine's mask of a mask node (Monosyne.Graphics.Effects.MaskModel): the texture, where it
// lies and its scale, and whether it is on.
namespace Monosyne.Graphics.Effects
{
    public class MaskModel
    {
        public Texture2D MaskTexture { get; set; }

        public Vector2D Position { get; set; }

        public Vector2D Scale { get; set; } = Vector2D.One;

        public bool Enable { get; set; }
    }
}
