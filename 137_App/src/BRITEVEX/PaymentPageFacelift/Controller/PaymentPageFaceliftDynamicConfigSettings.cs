/*
 * TutorialUrl queries the dynamic config on every access instead of caching, so each read returns
 * what the config holds at that moment.
 */
using DynamicConfig;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    /// <summary>The payment page's remote settings, read from the dynamic config (payment_page_facelift:tutorial_url).</summary>
    public class PaymentPageFaceliftDynamicConfigSettings : IPaymentPageFaceliftDynamicConfigSettings
    {
        private readonly IDynamicConfig _dynamicConfig;

        public PaymentPageFaceliftDynamicConfigSettings(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }

        public string TutorialUrl => _dynamicConfig.Get<string>("payment_page_facelift:tutorial_url");
    }
}
