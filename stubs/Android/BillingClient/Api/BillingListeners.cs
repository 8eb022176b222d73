// Stand-in for Google Play Billing's listener interfaces (Android.BillingClient.Api.IBillingClientStateListener,
// IPurchasesUpdatedListener): the billing client calls them on the main thread.
using System.Collections.Generic;

namespace Android.BillingClient.Api
{
    public interface IBillingClientStateListener
    {
        void OnBillingServiceDisconnected();

        void OnBillingSetupFinished(BillingResult billingResult);
    }

    public interface IPurchasesUpdatedListener
    {
        void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases);
    }
}
