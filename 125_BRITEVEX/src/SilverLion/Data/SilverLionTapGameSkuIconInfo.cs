/*
 * Holds two lookup tables keyed by int, one of tooltip text and one of SKU icon text, both stored
 * as passed in at construction.
 */
using System.Collections.Generic;

namespace BRITEVEX.SilverLion.Data
{
    public class SilverLionTapGameSkuIconInfo
    {
        public readonly Dictionary<int, string> TooltipText;
        public readonly Dictionary<int, string> SkuIconText;

        public SilverLionTapGameSkuIconInfo(Dictionary<int, string> tooltipText, Dictionary<int, string> skuIconText)
        {
            TooltipText = tooltipText;
            SkuIconText = skuIconText;
        }
    }
}
