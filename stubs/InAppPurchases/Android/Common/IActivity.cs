// Stand-in written from the program's callers: InAppPurchases.Android.Common.IActivity is used here but not held by this program.
// It is the activity the in-app purchases framework shows the store's purchase dialog over.

namespace InAppPurchases.Android.Common
{
    public partial interface IActivity
    {
        global::Android.App.Activity Activity { get; }
    }
}
