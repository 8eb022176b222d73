// Stand-in for the in-app purchases framework's contract (InAppPurchases.ISkuTypeProvider): which kind of store
// product a product name is.
using System.Threading.Tasks;

namespace InAppPurchases
{
    public interface ISkuTypeProvider
    {
        /// <summary>The product's kind; a product the store does not know fails with a SkuDetailException.</summary>
        Task<SkuType> GetSkuType(string productName);
    }
}
