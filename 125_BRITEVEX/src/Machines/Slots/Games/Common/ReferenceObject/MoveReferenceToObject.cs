/*
 * Interval action that moves a ReferenceSource from its position at construction to a destination
 * node's position, expressed in the holder's local space. Both endpoints are captured once in the
 * constructor. Begin installs the start value, and every Update re-applies the end value before
 * the base interpolation writes the result back through ValueChange.
 */
using Monosyne;
using BRITEVEX.AnimationActions.Common.ReferenceSource;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.ReferenceObject
{
    public class MoveReferenceToObject : InterpolateIntervalAction<Vector2D>
    {
        private readonly Vector2D _sourceVector;

        private readonly Vector2D _targetVectorSource;

        public MoveReferenceToObject(
            ReferenceSource source,
            ContainerNode destinationObject,
            ContainerNode holder)
        {
            _sourceVector = source.Position;
            ValueChange += value => source.Position = value;

            // The destination's world position is passed through the holder's inverse transform;
            // later movement of the destination is not followed.
            _targetVectorSource = holder.TransformModel.InvertTransformVector(ref destinationObject.TransformModel.WorldTransform.Position);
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
