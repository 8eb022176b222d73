// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.CanvasFactory is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class CanvasFactory
    {
        public virtual void CreateWithParent(global::Monosyne.Scene.V3.ContainerNode arg0, dynamic game, global::SF.Common.View.CanvasFactory.CanvasInitializationInfo info) { }
    }
}
