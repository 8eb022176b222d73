/*
 * Tweens a node's scale from its value at Begin to a fixed target scale, applying each
 * interpolated value directly to the node's transform.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationActions.Transform
{
    public class ScaleToTargetValueAction : InterpolateIntervalAction<Vector2D>
    {
        private readonly AbstractNode _source;
        private readonly Vector2D _targetScale;

        public ScaleToTargetValueAction(AbstractNode source, Vector2D targetScale, int duration)
        {
            _source = source;
            _targetScale = targetScale;
            DurationInMilliseconds = duration;

            ValueChange += value =>
            {
                source.TransformModel.Scale = value;
            };

            this.WithInterpolateFunction(Vector2D.LinearInterpolation);
        }

        public override void Begin()
        {
            StartValue = _source.TransformModel.Scale;
            base.Begin();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            // The end value is assigned before each base Update rather than in Begin, and it is
            // the same target every time.
            EndValue = _targetScale;
            return base.Update(elapsedtime, lastupdatetime);
        }
    }
}
