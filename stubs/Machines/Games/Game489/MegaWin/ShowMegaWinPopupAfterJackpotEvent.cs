// Stand-in written from the program's callers: Machines.Games.Game489.MegaWin.ShowMegaWinPopupAfterJackpotEvent is used here but not held by this program.

namespace Machines.Games.Game489.MegaWin
{
    public partial class ShowMegaWinPopupAfterJackpotEvent
    {
    }
}
