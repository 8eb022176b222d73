// Stand-in written from the program's callers: Monosyne.VideoSpriteNode is used here but not held by this program.

namespace Monosyne
{
    public partial class VideoSpriteNode
    {
        public VideoSpriteNode() { }
        public virtual int Frame { get; set; }
        public virtual dynamic Parent { get; set; }
        public virtual void ReInitialize() { }
        public virtual dynamic VideoFrameSource { get; set; }
        public virtual string VideoName { get; set; }
        public VideoSpriteNode(dynamic game, global::Monosyne.Content.IContentManager manager) { }
    }
}
