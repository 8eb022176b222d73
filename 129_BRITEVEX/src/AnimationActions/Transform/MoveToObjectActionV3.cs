/*
 * Tweens a source node from its current world position to a target node's world position. Both
 * positions are captured once in Begin, so later movement of the target is not followed. Each
 * interpolated world value is converted into the source parent's local space before it is applied.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Models;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationActions.Transform
{
    public class MoveToObjectActionV3 : InterpolateIntervalAction<Vector2D>
    {
        private readonly AbstractNode _targetNode;
        private readonly TransformModel _sourceNodeTransform;

        public MoveToObjectActionV3(AbstractNode sourceNode, AbstractNode targetNode, int duration)
        {
            _targetNode = targetNode;
            _sourceNodeTransform = sourceNode.TransformModel;
            DurationInMilliseconds = duration;

            ValueChange += worldPosition =>
            {
                _sourceNodeTransform.Position = sourceNode.Parent.CalculateWorldToLocal(worldPosition);
            };

            this.WithInterpolateFunction(Vector2D.LinearInterpolation);
        }

        public override void Begin()
        {
            // The world parameters are recalculated first, so the start value reflects the latest
            // local transform.
            _sourceNodeTransform.CalculateWorldParams();
            StartValue = _sourceNodeTransform.WorldTransform.Position;
            EndValue = _targetNode.Parent.CalculateLocalToWorld(_targetNode.TransformModel.Position);
            base.Begin();
        }
    }
}
