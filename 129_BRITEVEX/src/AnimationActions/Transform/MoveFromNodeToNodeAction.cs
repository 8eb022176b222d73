/*
 * Tweens a movable node along a line between the world positions of two other nodes. Both
 * positions are read again on every Update, so the path follows the nodes if they move during the
 * tween. Values are interpolated in world space and turned into the movable node's parent-local
 * space before they are applied.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationActions.Transform
{
    public class MoveFromNodeToNodeAction : InterpolateIntervalAction<Vector2D>
    {
        private readonly AbstractNode _startNode;
        private readonly AbstractNode _endNode;

        public MoveFromNodeToNodeAction(AbstractNode movableNode, AbstractNode startNode, AbstractNode endNode, int duration)
        {
            _startNode = startNode;
            _endNode = endNode;
            DurationInMilliseconds = duration;

            ValueChange += (worldPosition) =>
            {
                movableNode.TransformModel.Position = movableNode.Parent.CalculateWorldToLocal(worldPosition);
            };

            this.WithInterpolateFunction(Vector2D.LinearInterpolation);
        }

        public override void Begin()
        {
            StartValue = _startNode.Parent.CalculateLocalToWorld(_startNode.TransformModel.Position);
            base.Begin();
        }

        public override void End()
        {
            // The end value is refreshed here too, so base.End sees the end node's current world
            // position.
            EndValue = _endNode.Parent.CalculateLocalToWorld(_endNode.TransformModel.Position);
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            StartValue = _startNode.Parent.CalculateLocalToWorld(_startNode.TransformModel.Position);
            EndValue = _endNode.Parent.CalculateLocalToWorld(_endNode.TransformModel.Position);
            return base.Update(elapsedtime, lastupdatetime);
        }
    }
}
