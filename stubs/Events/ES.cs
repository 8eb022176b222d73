// Stand-in written from the program's callers: Events.ES is used here but not held by this program.

namespace Events
{
    public partial class ES
    {
    }
}
