// Stand-in written from the program's callers: ReelsEngine.ReferenceNode is used here but not held by this program.

namespace ReelsEngine
{
    public partial class ReferenceNode
    {
        public ReferenceNode() { }
        public virtual void AddChild(dynamic icon) { }
        public virtual dynamic Children { get; set; }
        public ReferenceNode(global::Monosyne.Game game) { }
    }
}
