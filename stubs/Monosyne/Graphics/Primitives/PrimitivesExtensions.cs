// Stand-in written from the program's callers: Monosyne.Graphics.Primitives.PrimitivesExtensions is used here but not held by this program.

namespace Monosyne.Graphics.Primitives
{
    public static partial class PrimitivesExtensions
    {
        public static void AddQuads(this global::Monosyne.Graphics.QuadBatch self, dynamic vertices, int qCount, ref global::Monosyne.Vector2D position, ref global::Monosyne.Vector2D offset, ref global::Monosyne.Matrix2D transform, ref global::Monosyne.Color color) { }
    }
}
