// Stand-in written from the program's callers: CommonViews.Items.Navigator is used here but not held by this program.

namespace CommonViews.Items
{
    public partial class Navigator
    {
    }
}
