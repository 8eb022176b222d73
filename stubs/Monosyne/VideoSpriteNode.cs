// Stand-in for the Monosyne engine's video sprite node: a sprite that plays frames of a video (nothing is drawn here).
using Monosyne.Scene.V3;

namespace Monosyne
{
    public class VideoSpriteNode : SpriteNode
    {
        public VideoSpriteNode(Game game) : base(game)
        {
        }
    }
}
