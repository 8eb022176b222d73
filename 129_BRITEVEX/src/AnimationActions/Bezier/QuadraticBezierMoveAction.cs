/*
 * Moves a position along a three-point quadratic Bezier curve. Every constructor passes exactly
 * three points, with p1 as the single control point between the start p0 and the end p2.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Common.ReferenceSource;

namespace BRITEVEX.AnimationActions.Bezier
{
    public class QuadraticBezierMoveAction : AbstractBezierMoveAction
    {
        public QuadraticBezierMoveAction(AbstractNode node, int duration, Vector2D p0, Vector2D p1, Vector2D p2)
            : base(new NodePositionWrapper(node), duration, p0, p1, p2)
        {
        }

        public QuadraticBezierMoveAction(ReferenceSource refSource, int duration, Vector2D p0, Vector2D p1, Vector2D p2)
            : base(new ResourceReferencePositionWrapper(refSource), duration, p0, p1, p2)
        {
        }

        public QuadraticBezierMoveAction(IResourcePositionWrapper posWrapper, int duration, Vector2D p0, Vector2D p1, Vector2D p2)
            : base(posWrapper, duration, p0, p1, p2)
        {
        }

        protected override Vector2D GetNewValue(float elapsedtime)
        {
            // The curve parameter is the elapsed share of the duration; for example, 500 of 2000
            // ms gives 0.25, and reaching the full duration gives 1, which is the end point.
            return BezierInterpolations.Quadratic.CalculateBezierPoint(elapsedtime / DurationInMilliseconds, Points[0], Points[1], Points[2]);
        }
    }
}
