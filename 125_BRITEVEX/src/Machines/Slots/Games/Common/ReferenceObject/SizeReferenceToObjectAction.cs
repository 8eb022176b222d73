/*
 * Interval action that scales a ReferenceSource until its size matches a target node's own bounds.
 * The target's self-only bounds and the resulting scale are computed once in the constructor.
 * Begin and Update then feed start and end values to the base interpolation, which writes scale
 * back through ValueChange.
 */
using Monosyne;
using BRITEVEX.AnimationActions.Common.ReferenceSource;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.ReferenceObject
{
    public class SizeReferenceToObjectAction : InterpolateIntervalAction<Vector2D>
    {
        private readonly Vector2D _sourceScale;

        private readonly Vector2D _targetScale;

        public SizeReferenceToObjectAction(ReferenceSource source, AbstractNode target)
        {
            _sourceScale = source.Scale;
            target.CalculateBounds(BoundsCalculateOption.OnlySelf);
            _targetScale = CalculateTargetScale(source.Size, source.Scale, target.BoundingRect.Size());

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

        private Vector2D CalculateTargetScale(Size sourceSize, Vector2D sourceScale, Size targetSize)
        {
            // Per axis, target size times current scale divided by source size; a source width of
            // 100 at scale 0.5 aiming at width 200 gives 200 × 0.5 ÷ 100 = 1.0.
            var scaleX = targetSize.Width * sourceScale.X / sourceSize.Width;
            var scaleY = targetSize.Height * sourceScale.Y / sourceSize.Height;
            return new Vector2D(scaleX, scaleY);
        }
    }
}
