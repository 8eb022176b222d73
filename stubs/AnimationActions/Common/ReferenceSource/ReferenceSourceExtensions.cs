// Stand-in written from the program's callers: AnimationActions.Common.ReferenceSource.ReferenceSourceExtensions is used here but not held by this program.

namespace AnimationActions.Common.ReferenceSource
{
    public static partial class ReferenceSourceExtensions
    {
        public static void CalculateBounds(this global::Monosyne.Scene.V3.AbstractNode self) { }
    }
}
