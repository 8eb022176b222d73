// Stand-in written from the program's callers: Monosyne.Scene.V3.IconModelBase is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class IconModelBase
    {
        public virtual dynamic WrapIcon(global::Monosyne.Scene.V3.ContainerNode arg0) => default;
        public virtual dynamic WrapIcon(dynamic node, string empty) => default;
    }
}
