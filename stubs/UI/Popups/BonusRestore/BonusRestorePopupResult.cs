// Stand-in written from the program's callers: UI.Popups.BonusRestore.BonusRestorePopupResult is used here but not held by this program.

namespace UI.Popups.BonusRestore
{
    public partial class BonusRestorePopupResult
    {
    }
}
