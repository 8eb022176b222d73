// Stand-in written from the program's callers: UI.Popups is used here but not held by this program.

namespace UI
{
    public partial class Popups
    {
    }
}
