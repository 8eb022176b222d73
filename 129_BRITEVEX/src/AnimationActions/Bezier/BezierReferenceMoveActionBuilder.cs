/*
 * Builds a quadratic or cubic Bezier move action between fixed start and end points. The
 * intermediate control points are derived from the optional parameter pairs via
 * BezierMoveActionUtils. WithParams must be called before Build. Build recomputes the control
 * points on each call, using a default parameter for the first point when none was given, and
 * chooses cubic only when a second parameter pair was supplied.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Common.ReferenceSource;

namespace BRITEVEX.AnimationActions.Bezier
{
    public class BezierReferenceMoveActionBuilder
    {
        private readonly IResourcePositionWrapper _source;
        private readonly Vector2D _startPoint;
        private readonly Vector2D _endPoint;
        private readonly int _duration;

        /// <summary>
        /// Vector2D.Infinity marks a parameter pair that was not supplied; a component that is
        /// infinite in either axis counts as unset.
        /// </summary>
        private Vector2D _firstPointParams = Vector2D.Infinity;
        private Vector2D _secondPointParams = Vector2D.Infinity;
        private Vector2D _firstMiddlePoint;
        private Vector2D _secondMiddlePoint;

        public BezierReferenceMoveActionBuilder(AbstractNode node, Vector2D startPoint, Vector2D endPoint, int duration)
            : this(new NodePositionWrapper(node), startPoint, endPoint, duration)
        {
        }

        public BezierReferenceMoveActionBuilder(ReferenceSource source, Vector2D startPoint, Vector2D endPoint, int duration)
            : this(new ResourceReferencePositionWrapper(source), startPoint, endPoint, duration)
        {
        }

        public BezierReferenceMoveActionBuilder(IResourcePositionWrapper source, Vector2D startPoint, Vector2D endPoint, int duration)
        {
            _source = source;
            _startPoint = startPoint;
            _endPoint = endPoint;
            _duration = duration;
        }

        public void WithParams(Vector2D firstPointParams)
        {
            _firstPointParams = firstPointParams;
        }

        public void WithParams(Vector2D firstPointParams, Vector2D secondPointParams)
        {
            _firstPointParams = firstPointParams;
            _secondPointParams = secondPointParams;
        }

        /// <summary>
        /// A second control point that is still infinite means only one parameter pair, or none,
        /// was given, so a three-point quadratic curve is produced; otherwise a four-point cubic
        /// one is.
        /// </summary>
        public AbstractBezierMoveAction Build()
        {
            CalculateMiddlePoints();
            AbstractBezierMoveAction action;
            if (float.IsInfinity(_secondMiddlePoint.X) || float.IsInfinity(_secondMiddlePoint.Y))
            {
                action = new QuadraticBezierMoveAction(_source, _duration, _startPoint,
                                                   _firstMiddlePoint, _endPoint);
            }
            else
            {
                action = new CubicBezierMoveAction(_source, _duration, _startPoint,
                                               _firstMiddlePoint, _secondMiddlePoint, _endPoint);
            }
            return action;
        }

        private void CalculateMiddlePoints()
        {
            // With no first parameter pair, the default (0.5, 0.5) places the control point at
            // half the chord length, turned half a degree from the chord direction.
            if (float.IsInfinity(_firstPointParams.X) || float.IsInfinity(_firstPointParams.Y))
            {
                _firstMiddlePoint = BezierMoveActionUtils.GetMiddlePointsByParams(_startPoint, _endPoint, new Vector2D(0.5f, 0.5f));
            }
            else
            {
                _firstMiddlePoint = BezierMoveActionUtils.GetMiddlePointsByParams(_startPoint, _endPoint, _firstPointParams);
            }

            // The Infinity value carries through to Build as the signal to choose the quadratic
            // action.
            if (float.IsInfinity(_secondPointParams.X) || float.IsInfinity(_secondPointParams.Y))
            {
                _secondMiddlePoint = Vector2D.Infinity;
            }
            else
            {
                _secondMiddlePoint = BezierMoveActionUtils.GetMiddlePointsByParams(_startPoint, _endPoint, _secondPointParams);
            }
        }
    }
}
