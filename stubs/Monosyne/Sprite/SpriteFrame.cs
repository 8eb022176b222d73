// Stand-in for the Monosyne engine's sprite frame (Monosyne.Sprite.SpriteFrame): one frame of a sprite sheet, its size.
namespace Monosyne.Sprite
{
    public class SpriteFrame
    {
        public SpriteFrame(Size dimension)
        {
            Dimension = dimension;
        }

        public Size Dimension { get; }
    }
}
