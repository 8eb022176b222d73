/*
 * Moves a position along a four-point cubic Bezier curve. Each constructor wraps its target for
 * the base class and passes exactly four points, so the indices 0 to 3 read in GetNewValue always
 * exist.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Common.ReferenceSource;

namespace BRITEVEX.AnimationActions.Bezier
{
    public class CubicBezierMoveAction : AbstractBezierMoveAction
    {
        public CubicBezierMoveAction(AbstractNode node, int duration, Vector2D p0, Vector2D p1, Vector2D p2, Vector2D p3)
            : base(new NodePositionWrapper(node), duration, p0, p1, p2, p3)
        {
        }

        public CubicBezierMoveAction(ReferenceSource refSource, int duration, Vector2D p0, Vector2D p1, Vector2D p2, Vector2D p3)
            : base(new ResourceReferencePositionWrapper(refSource), duration, p0, p1, p2, p3)
        {
        }

        public CubicBezierMoveAction(IResourcePositionWrapper posWrapper, int duration, Vector2D p0, Vector2D p1, Vector2D p2, Vector2D p3)
            : base(posWrapper, duration, p0, p1, p2, p3)
        {
        }

        protected override Vector2D GetNewValue(float elapsedtime)
        {
            // Elapsed time divided by the duration gives the curve parameter; for example, 250 ms
            // of a 1000 ms action evaluates the curve at 0.25.
            return Monosyne.Ext.BezierInterpolations.Cubic.CalculateBezierPoint(elapsedtime / DurationInMilliseconds, Points[0], Points[1], Points[2], Points[3]);
        }
    }
}
