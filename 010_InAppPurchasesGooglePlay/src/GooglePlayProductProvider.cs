/*
 * Builds Product price records from SKU details and keeps them in a dictionary keyed by name.
 * GetProduct serves a cached product or fetches one SKU's details through the billing service,
 * getting the item type from the type provider. GetProducts rebuilds the whole dictionary from the
 * billing service's Inventory cache when the dictionary is empty or a refresh is forced. Currency
 * symbols are found by scanning device locales for one whose currency matches the code and whose
 * symbol appears in the price string. Initialize does no work and always reports true.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.BillingClient.Api;

using Java.Util;

using XLog;

namespace InAppPurchases.GooglePlay
{
    public class GooglePlayProductProvider: IProductProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GooglePlayProductProvider");

        private readonly GooglePlayBillingService _billingService;
        private readonly ISkuTypeProvider _skuTypeProvider;

        private readonly Dictionary<string, Product> _products = new Dictionary<string, Product>();
        
        public GooglePlayProductProvider(GooglePlayBillingService billingService, ISkuTypeProvider skuTypeProvider)
        {
            _billingService = billingService;
            _skuTypeProvider = skuTypeProvider;
        }
        
        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public async Task<Product> GetProduct(string productName)
        {
            // Only successful lookups are stored, so after a failure the caller gets a product
            // with just its name set and IsAvailable never set to true, and the next call tries
            // again.
            if (_products.TryGetValue(productName, out var product))
            {
                return product;
            }
            product = new Product(name: productName);
            try {
                var skuType = await _skuTypeProvider.GetSkuType(productName).ConfigureAwait(false);
                var detail = await _billingService.GetSkuDetail(productName, skuType.ToItemType()).ConfigureAwait(false);
                // If the SKU is not found, detail is null and this line throws; the catch below
                // handles that like any other failure.
                product.CurrencyCode = detail.PriceCurrencyCode;
                product.FormattedPrice = detail.Price;
                product.CurrencySymbol = ParseCurrencySymbol(detail.Price, detail.PriceCurrencyCode);
                product.IsAvailable = true;
                _products[productName] = product;
            }
            catch (Exception e)
            {
                Log.Error($"Failed to get price for [{productName}]", e);
            }
            return product;
        }

        public Task<IReadOnlyDictionary<string, Product>> GetProducts(bool forceRefresh = false)
        {
            // The dictionary is rebuilt only when it is empty and only from the Inventory cache,
            // without a query. If GetProduct has already cached some entries and no refresh is
            // forced, only those entries are returned.
            if (forceRefresh) _products.Clear();
            if (_products.Count == 0) {
                IReadOnlyDictionary<string, SkuDetails> skuDetails;

                try {
                    skuDetails = _billingService.Inventory.GetSkuDetails();
                } catch (Exception e) {
                    Log.Error("Failed to get sku details", e);
                    return Task.FromResult<IReadOnlyDictionary<string, Product>>(_products);
                }

                string currencySymbol = null;
                foreach (var productId in skuDetails) {
                    // The symbol is parsed once from the first entry enumerated and reused for
                    // every product that follows.
                    if (currencySymbol == null) currencySymbol = ParseCurrencySymbol(productId.Value.Price, productId.Value.PriceCurrencyCode);
                    _products[productId.Key] = new Product(name: productId.Key)
                    {
                        CurrencyCode = productId.Value.PriceCurrencyCode,
                        FormattedPrice = productId.Value.Price,
                        CurrencySymbol = currencySymbol,
                        IsAvailable = true
                    };
                }
            }

            // The dictionary itself is returned as a read-only view, so later changes by this
            // provider are visible through it.
            return Task.FromResult<IReadOnlyDictionary<string, Product>>(_products);
        }
        
        private static string ParseCurrencySymbol(string price, string currencyCode)
        {
            // For example, with code "EUR" and price "€1,99", the first locale whose currency is
            // EUR and whose symbol "€" occurs in the price yields "€". Locales that Currency
            // rejects are logged and skipped. An empty string is returned if no locale matches.
            var locales = Locale.GetAvailableLocales();
            foreach (var locale in locales) {
                try {
                    var currency = Currency.GetInstance(locale);
                    var symbol = currency.GetSymbol(locale);
                    if (currency.CurrencyCode.Equals(currencyCode) && price.Contains(symbol))
                    {
                        return symbol;
                    }
                } catch (Exception e) {
                    Log.Warn("Failed to parse Currency Symbol", e);
                }
            }

            return string.Empty;
        }
    }
}
