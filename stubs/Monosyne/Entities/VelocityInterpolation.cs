// Stand-in written from the program's callers: Monosyne.Entities.VelocityInterpolation is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class VelocityInterpolation
    {
        public virtual dynamic WithParameters(float arg0, global::Monosyne.Vector2D one, global::Monosyne.Vector2D zero, global::System.Func<global::Monosyne.Vector2D, global::Monosyne.Vector2D, float, global::Monosyne.Vector2D> linearInterpolation) => default;
    }
}
