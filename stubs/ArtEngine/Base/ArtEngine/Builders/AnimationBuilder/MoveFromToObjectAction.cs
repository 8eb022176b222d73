// Stand-in written from the program's callers: ArtEngine.Base.ArtEngine.Builders.AnimationBuilder.MoveFromToObjectAction is used here but not held by this program.

namespace ArtEngine.Base.ArtEngine.Builders.AnimationBuilder
{
    public partial class MoveFromToObjectAction
    {
        public MoveFromToObjectAction() { }
        public MoveFromToObjectAction(global::Monosyne.Scene.V3.AbstractNode res, global::Monosyne.Scene.V3.AbstractNode arg1, global::Monosyne.Scene.V3.AbstractNode toNode) { }
        public virtual dynamic WithInterpolateFunction(global::System.Func<global::Monosyne.Vector2D, global::Monosyne.Vector2D, float, global::Monosyne.Vector2D> function) => default;
    }
}
