// Stand-in written from the program's callers: CommonViews.Popups.SmallGenericPopup is used here but not held by this program.

namespace CommonViews.Popups
{
    public partial class SmallGenericPopup
    {
    }
}
