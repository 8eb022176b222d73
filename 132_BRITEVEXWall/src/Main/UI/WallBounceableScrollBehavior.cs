/*
 * Tunes the spring constants of the base bounceable scroll for the wall list and overrides
 * deceleration. On each step the X axis settles toward 0 and the Y axis toward a limit chosen by
 * the sign of delta.Y, and the method returns true while either axis is still moving. SetParams
 * must run before Decelerate, because the Y limit comes from the cached scroll and content sizes.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

namespace BRITEVEX.Wall.Main.UI
{
    public sealed class WallBounceableScrollBehavior : BounceableScrollBehavior
    {
        private Size _scrollSize;
        private Size _contentSize;

        public WallBounceableScrollBehavior(IFramePulse pulse) : base(pulse)
        {
            SpringStiffness = 6;
            Damping = 2;
            Resistance = 200;
            AccelEpsilon = 0.1f;
            Sensitivity = 0.6f;
        }

        public override void SetParams(in Size scrollSize, in Size contentSize)
        {
            _contentSize = contentSize;
            _scrollSize = scrollSize;
            base.SetParams(in scrollSize, in contentSize);
        }

        protected override bool Decelerate(
            float dt,
            in Vector2D delta,
            in Vector2D currPos,
            in Vector2D acceleration,
            out Vector2D newPos,
            out Vector2D newAccel)
        {
            // Clamping to 1..100 before dividing by 1000 means a long pause between frames is
            // passed in as at most 0.1.
            dt = MathHelper.Clamp(dt, 1, 100);
            
            var isStop = Calculate(currPos.X, acceleration.X, delta.X    ,
                0             , dt / 1000.0f, out newPos.X, out newAccel.X);
            // The Y target is 0 when delta.Y is negative; otherwise it is scroll height minus
            // content height, e.g. 800 - 2000 = -1200, the most negative offset.
            var maxY = delta.Y < 0
                ? 0
                : _scrollSize.Height - _contentSize.Height;
            // Deceleration stops only when both axes report that they have stopped.
            isStop &= Calculate(currPos.Y, acceleration.Y, delta.Y    ,
                maxY, dt / 1000.0f, out newPos.Y, out newAccel.Y);

            // Reports the negated current position, not newPos.
            OnChangePosition(currPos * -1);
            return !isStop;
        }
    }
}
