// Stand-in written from the program's callers: Monosyne.Entities.Filter is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class Filter
    {
    }
}
