// Stand-in written from the program's callers: Monosyne.Entities.VelocityInterpolation is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class VelocityInterpolation
    {
        public virtual dynamic WithParameters(float arg0, global::Monosyne.Vector2D one, global::Monosyne.Vector2D zero, global::System.Func<global::Monosyne.Vector2D, global::Monosyne.Vector2D, float, global::Monosyne.Vector2D> linearInterpolation) => this;

        /// <summary>Its easing over time (the braking systems only build it; the stand-in's reels move no entity).</summary>
        public virtual VelocityInterpolation WithTimeFunction(global::System.Func<float, float, float, float> timeFunction) => this;
    }
}
