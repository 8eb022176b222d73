// Stand-in written from the program's callers: BottomPanel.SetTotalWin is used here but not held by this program.

namespace BottomPanel
{
    public partial class SetTotalWin
    {
    }
}
