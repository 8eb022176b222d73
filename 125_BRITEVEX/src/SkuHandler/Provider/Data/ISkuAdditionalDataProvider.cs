/*
 * Refreshes extra data on SKU models asynchronously, with cancellation, for its listed supported
 * SKUs.
 */
using BRITEVEX.SkuHandler.API.Model;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SkuHandler.Provider.Data
{
    public interface ISkuAdditionalDataProvider
    {
        string[] SupportedSkus { get; }
        Task UpdateData(SkuModel[] skuModels, CancellationToken token);
    }
}
