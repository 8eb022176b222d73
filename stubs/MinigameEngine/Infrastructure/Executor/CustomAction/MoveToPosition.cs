// Stand-in written from the program's callers: MinigameEngine.Infrastructure.Executor.CustomAction.MoveToPosition is used here but not held by this program.

namespace MinigameEngine.Infrastructure.Executor.CustomAction
{
    public partial class MoveToPosition
    {
        public MoveToPosition() { }
        public MoveToPosition(global::Monosyne.Scene.V3.AbstractNode node, global::Monosyne.Vector2D to) { }
        public virtual dynamic WithInterpolateFunction(global::System.Func<global::Monosyne.Vector2D, global::Monosyne.Vector2D, float, global::Monosyne.Vector2D> interpolationFunction) => default;
    }
}
