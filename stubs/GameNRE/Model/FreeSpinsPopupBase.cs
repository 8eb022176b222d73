// Stand-in written from the program's callers: GameNRE.Model.FreeSpinsPopupBase is used here but not held by this program.

namespace GameNRE.Model
{
    public partial class FreeSpinsPopupBase
    {
    }
}
