// Stand-in for the engine's wheel spin (Monosyne.Ext): a node turned at the speed given (degrees a millisecond), speeding
// up, turning, then slowing down, so that it comes to rest at the target angle (in degrees); the task completes when it
// rests.
using System;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace Monosyne.Ext
{
    public static class NodeRotationExtensions
    {
        public static Task RotateAsync(this AbstractNode node, float accelerationDuration, float rotationDuration, float decelerationDuration, float speed, float targetAngle)
        {
            var start = node.TransformModel.Angle;
            var turn = speed * (accelerationDuration / 2 + rotationDuration + decelerationDuration / 2);
            var end = start + turn;
            end -= (((end - targetAngle) % 360) + 360) % 360;
            var duration = accelerationDuration + rotationDuration + decelerationDuration;
            var rotation = new InterpolateIntervalAction<float>()
                .WithParameters(duration, start, end, (from, to, part) => from + (to - from) * part)
                .WithTimeFunction(t => t < 0.5f ? 2 * t * t : 1 - (float)Math.Pow(-2 * t + 2, 2) / 2)
                .WithAction(angle => node.TransformModel.Angle = angle);
            return node.StartActionAsync(rotation);
        }
    }
}
