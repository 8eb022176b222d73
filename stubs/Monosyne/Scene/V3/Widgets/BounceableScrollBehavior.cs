// Stand-in for the Monosyne engine's bouncing scroll behaviour (Monosyne.Scene.V3.Widgets.BounceableScrollBehavior):
// how a dragged scroll area moves and bounces at its ends: after a drag each axis springs towards its bound (stiffness,
// damping) until its speed and distance are below the epsilon; the player's drags are not played here.
namespace Monosyne.Scene.V3.Widgets
{
    public class BounceableScrollBehavior : Monosyne.Scene.ScrollBehavior
    {
        public BounceableScrollBehavior(IFramePulse framePulse)
        {
            FramePulse = framePulse;
        }

        public IFramePulse FramePulse { get; }

        public float Resistance { get; set; }

        public float SpringStiffness { get; set; }

        public float Damping { get; set; }

        public float AccelEpsilon { get; set; }

        public float Sensitivity { get; set; }

        /// <summary>The sizes of the area and of its content.</summary>
        public virtual void SetParams(in Size scrollSize, in Size contentSize)
        {
        }

        /// <summary>One step of the move after a drag (dt in ms); false once it has stopped.</summary>
        protected virtual bool Decelerate(float dt, in Vector2D delta, in Vector2D currPos, in Vector2D acceleration,
            out Vector2D newPos, out Vector2D newAccel)
        {
            newPos = currPos;
            newAccel = new Vector2D();
            return false;
        }

        /// <summary>One spring step of an axis towards the target (dt in s); true once it has come to rest there.</summary>
        protected bool Calculate(float position, float acceleration, float delta, float target, float dt,
            out float newPosition, out float newAcceleration)
        {
            float force = (target - position) * SpringStiffness - acceleration * Damping;
            newAcceleration = acceleration + force * dt;
            newPosition = position + newAcceleration * dt;
            bool atRest = System.Math.Abs(newAcceleration) < AccelEpsilon && System.Math.Abs(target - newPosition) < 1f;
            if (atRest)
            {
                newPosition = target;
                newAcceleration = 0;
            }
            return atRest;
        }

        /// <summary>Tells the new position of the area's content.</summary>
        protected void OnChangePosition(Vector2D position) => OnPositionChanged(position);
    }
}
