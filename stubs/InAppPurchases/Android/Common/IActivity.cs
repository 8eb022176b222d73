// Stand-in written from the program's callers: InAppPurchases.Android.Common.IActivity is used here but not held by this program.

namespace InAppPurchases.Android.Common
{
    public partial interface IActivity
    {
    }
}
