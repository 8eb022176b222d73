// Stand-in for the Monosyne engine's rotation action: turns a node by the angle (degrees) over the duration, from the
// angle it has when the action begins.
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace Monosyne.Ext.Actions
{
    public class RotateObjectByAngleAction : AbstractIntervalAction
    {
        private readonly AbstractNode _node;
        private readonly float _angle;
        private float _startAngle;

        public RotateObjectByAngleAction(AbstractNode node, float angle, int durationInMilliseconds)
        {
            _node = node;
            _angle = angle;
            DurationInMilliseconds = durationInMilliseconds;
        }

        public override void Begin()
        {
            base.Begin();
            _startAngle = _node.TransformModel.Angle;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var t = DurationInMilliseconds <= 0 ? 1f : Math.Min(1f, elapsedTime / DurationInMilliseconds);
            _node.TransformModel.Angle = _startAngle + _angle * t;
            return t >= 1f;
        }

        public override void End()
        {
            _node.TransformModel.Angle = _startAngle + _angle;
            base.End();
        }
    }
}
