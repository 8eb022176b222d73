/*
 * Tweens a node's local position from wherever it is at Begin toward a world-space target. The
 * target is converted into the parent's local space once, in the constructor, so the node must
 * already have a parent there.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationActions.Transform
{
    public class MoveAction : InterpolateIntervalAction<Vector2D>
    {
        private readonly AbstractNode _source;

        public MoveAction(AbstractNode source, Vector2D toWorldPosition, float duration)
        {
            _source = source;
            DurationInMilliseconds = duration;
            ValueChange += obj => { _source.TransformModel.Position = obj; };
            // Linear blend: a start of (0,0), an end of (100,40) and a time of 0.25 give (25,10).
            this.WithInterpolateFunction((startValue, endValue, time) => startValue + (endValue - startValue) * time);
            EndValue = _source.Parent.TransformModel.InvertTransformVector(ref toWorldPosition);
        }

        public override void Begin()
        {
            StartValue = _source.TransformModel.Position;
            base.Begin();
        }
    }
}
