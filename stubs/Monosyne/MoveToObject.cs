// Stand-in written from the program's callers: Monosyne.MoveToObject is used here but not held by this program.

namespace Monosyne
{
    public partial class MoveToObject
    {
        public MoveToObject() { }
        public MoveToObject(dynamic particle, dynamic dest) { }
        public virtual dynamic WithInterpolateFunction(global::System.Func<global::Monosyne.Vector2D, global::Monosyne.Vector2D, float, global::Monosyne.Vector2D> linearInterpolation) => default;
    }
}
