// Stand-in for the Monosyne engine's video sprite node: a sprite that plays frames of a video (nothing is drawn here).
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace Monosyne
{
    public class VideoSpriteNode : SpriteNode
    {
        public VideoSpriteNode(Game game) : base(game)
        {
        }

        public VideoSpriteNode(Game game, IContentManager manager) : base(game)
        {
        }

        public virtual int Frame { get; set; }
        public virtual void ReInitialize() { }
        public virtual dynamic VideoFrameSource { get; set; }
        public virtual string VideoName { get; set; }
    }
}
