// Stand-in for the in-app purchases framework's product (InAppPurchases.Product): a store product with its price.
namespace InAppPurchases
{
    public class Product
    {
        public Product(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string CurrencyCode { get; set; }

        /// <summary>The price as the store shows it, with its currency symbol.</summary>
        public string FormattedPrice { get; set; }

        public string CurrencySymbol { get; set; }

        public bool IsAvailable { get; set; }

        public override string ToString() => $"{Name}: {FormattedPrice} ({CurrencyCode}), available: {IsAvailable}";
    }
}
