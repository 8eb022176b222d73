// Stand-in written from the program's callers: AnimationActions.ResourceReference is used here but not held by this program.

namespace AnimationActions
{
    public partial class ResourceReference
    {
    }
}
