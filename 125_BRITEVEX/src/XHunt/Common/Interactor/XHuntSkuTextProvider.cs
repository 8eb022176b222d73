/*
 * Gets sku display text from the SkuHandler text provider only for sku ids 37 and 0; every other
 * sku gets an empty string.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SkuHandler.API.TextProvider;
using XLog;

namespace BRITEVEX.XHunt.Common.Interactor
{
    public class XHuntSkuTextProvider : IXHuntSkuTextProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(XHuntSkuTextProvider));

        private readonly ISkuTextProvider _skuTextProvider;

        public XHuntSkuTextProvider(ISkuTextProvider skuTextProvider)
        {
            _skuTextProvider = skuTextProvider;
        }

        public string GetSkuText(BundleSkuUnitModel skuModel)
        {
            string skuText = string.Empty;

            //Next sku
            if ((skuModel.SkuId == "37") || //Bux sku
                (skuModel.SkuId == "0") //Can be present in XHunt settled, when the coins value isnt filled yet
            )
            {
                // Any exception from the text provider is logged as fatal with the sku model's Id
                // and swallowed, so the method still returns the empty string.
                try
                {
                    skuText = _skuTextProvider.GetText(skuModel);
                }
                catch (System.Exception ex)
                {
                    Log.Fatal($"Unsupported Sku {skuModel.Id}", ex);
                }
            }

            return skuText;
        }
    }
}
