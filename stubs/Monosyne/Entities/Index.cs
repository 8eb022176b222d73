// Stand-in written from the program's callers: Monosyne.Entities.Index is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class Index
    {
    }
}
