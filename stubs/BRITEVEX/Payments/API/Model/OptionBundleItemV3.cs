// Stand-in for the payment server's option bundle item (BRITEVEX.Payments.API.Model): one granted SKU and its data.
using System.Collections.Generic;

namespace BRITEVEX.Payments.API.Model
{
    public class OptionBundleItemV3
    {
        public Dictionary<string, object> skuData;
    }
}
