// Stand-in for the in-app purchases framework's product catalog contract (InAppPurchases.IProductProvider).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace InAppPurchases
{
    public interface IProductProvider
    {
        Task<bool> Initialize();

        /// <summary>The product with its price; unavailable when the store does not know it.</summary>
        Task<Product> GetProduct(string productName);

        Task<IReadOnlyDictionary<string, Product>> GetProducts(bool forceRefresh = false);
    }
}
