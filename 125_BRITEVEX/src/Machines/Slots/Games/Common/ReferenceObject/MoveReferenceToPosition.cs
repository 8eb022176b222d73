/*
 * Interval action that moves a ReferenceSource from its position at construction to a given point
 * converted into the holder's local space. Both endpoints are fixed in the constructor, and each
 * interpolated value is written back through ValueChange.
 */
using Monosyne;
using BRITEVEX.AnimationActions.Common.ReferenceSource;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.ReferenceObject
{
    public class MoveReferenceToPosition : InterpolateIntervalAction<Vector2D>
    {
        private readonly Vector2D _sourceVector;

        private readonly Vector2D _targetVectorSource;

        public MoveReferenceToPosition(
            ReferenceSource source,
            Vector2D destinationPosition,
            ContainerNode holder)
        {
            _sourceVector = source.Position;
            ValueChange += value => source.Position = value;

            // Computed once, so later changes to the holder's transform do not alter the target.
            _targetVectorSource = holder.TransformModel.InvertTransformVector(ref destinationPosition);
        }

        public override void Begin()
        {
            StartValue = _sourceVector;

            base.Begin();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            EndValue = _targetVectorSource;

            return base.Update(elapsedtime, lastupdatetime);
        }
    }
}
