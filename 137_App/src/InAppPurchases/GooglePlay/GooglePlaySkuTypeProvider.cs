using System.Threading.Tasks;
using InAppPurchases.GooglePlay.Model;

namespace InAppPurchases.GooglePlay
{
    /// <summary>
    /// The kind of a product as Google Play lists it in the app's catalog: a one-time product, else a
    /// subscription; a product Play does not list (or a catalog Play could not give) is a SkuDetailException.
    /// </summary>
    public class GooglePlaySkuTypeProvider : ISkuTypeProvider
    {
        private readonly GooglePlayBillingService _billingService;

        public GooglePlaySkuTypeProvider(GooglePlayBillingService billingService)
        {
            _billingService = billingService;
        }

        public async Task<SkuType> GetSkuType(string productName)
        {
            try
            {
                if (await _billingService.GetSkuDetail(productName, ItemType.inapp).ConfigureAwait(false) != null)
                    return SkuType.Inapp;
                if (await _billingService.GetSkuDetail(productName, ItemType.subs).ConfigureAwait(false) != null)
                    return SkuType.Subs;
            }
            catch (SkuDetailException)
            {
                throw;
            }
            catch (BillingException e)
            {
                throw new SkuDetailException($"Could not get the details of product '{productName}'", e);
            }
            throw new SkuDetailException($"Google Play does not list product '{productName}'");
        }
    }
}
