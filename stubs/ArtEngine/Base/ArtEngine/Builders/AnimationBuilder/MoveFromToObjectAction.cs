// Stand-in written from the program's callers: ArtEngine.Base.ArtEngine.Builders.AnimationBuilder.MoveFromToObjectAction is used here but not held by this program.
// It moves a node over its duration from where the start node is to where the target node is (both read in world space
// when the action is made, the node placed in its parent's space), by the interpolation function given.
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace ArtEngine.Base.ArtEngine.Builders.AnimationBuilder
{
    public partial class MoveFromToObjectAction : InterpolateIntervalAction<Vector2D>
    {
        public MoveFromToObjectAction(AbstractNode res, AbstractNode fromNode, AbstractNode toNode)
        {
            StartValue = InParentSpace(res, fromNode);
            EndValue = InParentSpace(res, toNode);
            ValueChange += position => res.TransformModel.Position = position;
        }

        private static Vector2D InParentSpace(AbstractNode res, AbstractNode other)
        {
            var world = other.TransformModel.TransformVector(Vector2D.Zero);
            return res.Parent == null ? world : res.Parent.TransformModel.InvertTransformVector(ref world);
        }
    }
}
