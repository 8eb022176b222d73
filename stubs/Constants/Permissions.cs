// Stand-in written from the program's callers: Constants.Permissions is used here but not held by this program.

namespace Constants
{
    public partial class Permissions
    {
    }
}
