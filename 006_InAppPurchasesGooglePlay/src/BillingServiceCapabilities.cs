using System;

namespace InAppPurchases.GooglePlay
{
    /// <summary>
    /// Bit map for the result from <c>IAppBillingService.isBillingSupported.</c>
    /// </summary>
    [Flags]
    public enum BillingServiceCapabilities
    {
        /// <summary>
        /// Zero means no purchase kind is supported; test the other flags with a bitwise AND, since
        /// both can be set together.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates the Billing API version on the device supports in-app items only.
        /// </summary>
        InApps = 0x1 << 0,

        /// <summary>
        /// Indicates the Billing API version on the device supports in-app and subscription.
        /// </summary>
        Subscriptions = 0x1 << 1,
    }
}
