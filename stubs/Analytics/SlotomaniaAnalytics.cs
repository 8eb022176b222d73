// Stand-in written from the program's callers: Analytics.SlotomaniaAnalytics is used here but not held by this program.

namespace Analytics
{
    public partial class SlotomaniaAnalytics
    {
    }
}
