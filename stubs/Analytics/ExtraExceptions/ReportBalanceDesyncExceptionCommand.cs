// Stand-in written from the program's callers: Analytics.ExtraExceptions.ReportBalanceDesyncExceptionCommand is used here but not held by this program.

namespace Analytics.ExtraExceptions
{
    public partial class ReportBalanceDesyncExceptionCommand
    {
    }
}
