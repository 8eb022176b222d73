// Stand-in written from the program's callers: Monosyne.Scene.V3.SoundNode is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class SoundNode
    {
        public SoundNode() { }
        public virtual dynamic ContentManager { get; set; }
        public virtual dynamic Game { get; set; }
        public virtual global::Monosyne.Scene.V3.ContainerNode Parent { get; set; }
        public virtual void Play() { }
        public virtual dynamic SoundModel { get; set; }
        public virtual dynamic SoundName { get; set; }
        public SoundNode(dynamic game, dynamic contentManager) { }
    }
}
