// Stand-in written from the program's callers: Monosyne.Ext.JackpotPoolStatus is used here but not held by this program.

namespace Monosyne.Ext
{
    public enum JackpotPoolStatus
    {
        Closed,
        ClosedByWinner,
        Contributing,
        CycleClosed,
        NotAvailable
    }
}
