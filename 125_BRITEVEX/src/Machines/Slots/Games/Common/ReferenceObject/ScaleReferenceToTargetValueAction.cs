/*
 * Interval action that interpolates a ReferenceSource's scale from its value at construction to a
 * fixed target scale, writing each step back through ValueChange.
 */
using Monosyne;
using BRITEVEX.AnimationActions.Common.ReferenceSource;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.ReferenceObject
{
    public class ScaleReferenceToTargetValueAction : InterpolateIntervalAction<Vector2D>
    {
        private readonly Vector2D _sourceScale;

        private readonly Vector2D _targetScale;

        public ScaleReferenceToTargetValueAction(ReferenceSource source, Vector2D targetScale)
        {
            // Read when the action is built, not when it begins, so scale changes in between are
            // overwritten by the first step.
            _sourceScale = source.Scale;
            _targetScale = targetScale;
            ValueChange += value => source.Scale = value;
        }

        public override void Begin()
        {
            StartValue = _sourceScale;

            base.Begin();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            EndValue = _targetScale;

            return base.Update(elapsedtime, lastupdatetime);
        }
    }
}
