// Stand-in for the Monosyne engine's mask of a mask node (Monosyne.Graphics.Effects.MaskModel): the texture, where it
// lies and its scale, and whether it is on.
namespace Monosyne.Graphics.Effects
{
    public class MaskModel
    {
        public Texture2D MaskTexture { get; set; }

        public Vector2D Position { get; set; }

        /// <summary>The point of the mask placed at Position (only kept).</summary>
        public Vector2D Origin { get; set; }

        public Vector2D Scale { get; set; } = Vector2D.One;

        public bool Enable { get; set; }
    }
}
