/*
 * Moves a 2D position along a curve defined by an array of control points. Each value is written
 * through an IResourcePositionWrapper, so the same action can drive either a scene node's
 * transform or a ReferenceSource's position. Begin takes the first and last points as the start
 * and end values and snaps the position to the first point before the base animation starts.
 * Derived classes compute each frame's value from Points.
 */
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Common.ReferenceSource;

namespace BRITEVEX.AnimationActions.Bezier
{
    public abstract class AbstractBezierMoveAction : AnimatePropertyAction<Vector2D>
    {
        /// <summary>
        /// Control points in curve order, with index 0 as the start and the last index as the end;
        /// subclasses read them by index in GetNewValue.
        /// </summary>
        protected readonly Vector2D[] Points;
        private readonly IResourcePositionWrapper _posWrapper;

        protected AbstractBezierMoveAction(IResourcePositionWrapper posWrapper, int duration, params Vector2D[] points)
        {
            _posWrapper = posWrapper;
            DurationInMilliseconds = duration;
            Points = points;
        }

        public override void Begin()
        {
            // Points must hold at least one element, since First and Last throw on an empty array.
            StartValue = Points.First();
            EndValue = Points.Last();
            SetValue(StartValue);
            base.Begin();
        }

        protected override void SetValue(Vector2D value)
        {
            _posWrapper.Position = value;
        }

        /// <summary>
        /// Only equality is expressed: any two unequal vectors give -1, never 1, so callers learn
        /// whether values match but not how they order.
        /// </summary>
        protected override int Compare(Vector2D v1, Vector2D v2)
        {
            if (!v1.Equals(v2))
            {
                return -1;
            }
            return 0;
        }
    }

    internal class NodePositionWrapper : IResourcePositionWrapper
    {
        private readonly AbstractNode _node;

        public NodePositionWrapper(AbstractNode node)
        {
            _node = node;
        }

        public Vector2D Position
        {
            get { return _node.TransformModel.Position; }
            set { _node.TransformModel.Position = value; }
        }
    }

    internal class ResourceReferencePositionWrapper : IResourcePositionWrapper
    {
        private readonly ReferenceSource _source;

        public ResourceReferencePositionWrapper(ReferenceSource source)
        {
            _source = source;
        }
        
        public Vector2D Position
        {
            get { return _source.Position; }
            set { _source.Position = value; }
        }
    }
}
