// Stand-in written from the program's callers: Monosyne.Scene.V3.ReferenceModelNode is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class ReferenceModelNode
    {
        public ReferenceModelNode() { }
        public virtual void AddChild(dynamic icon) { }
        public virtual dynamic FindByControl() => default;
        public ReferenceModelNode(global::Monosyne.Game game) { }
        public ReferenceModelNode(global::Monosyne.Game game, int arg1) { }
    }
}
