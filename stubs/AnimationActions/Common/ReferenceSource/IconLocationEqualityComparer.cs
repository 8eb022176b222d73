// Stand-in written from the program's callers: AnimationActions.Common.ReferenceSource.IconLocationEqualityComparer is used here but not held by this program.

namespace AnimationActions.Common.ReferenceSource
{
    public partial class IconLocationEqualityComparer
    {
    }
}
