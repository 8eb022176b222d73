// Stand-in written from the program's callers: Slots.Games.Common.FreeSpinsPopups.RetriggerFreeSpinPopupBuilder is used here but not held by this program.

namespace Slots.Games.Common.FreeSpinsPopups
{
    public partial class RetriggerFreeSpinPopupBuilder
    {
        public RetriggerFreeSpinPopupBuilder() { }
        public RetriggerFreeSpinPopupBuilder(string arg0) { }
    }
}
