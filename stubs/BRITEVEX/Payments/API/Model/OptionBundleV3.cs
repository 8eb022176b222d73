// Stand-in for the payment server's option bundle (BRITEVEX.Payments.API.Model): the items an option grants.
namespace BRITEVEX.Payments.API.Model
{
    public class OptionBundleV3
    {
        public OptionBundleItemV3[] bundleItems = new OptionBundleItemV3[0];
    }
}
