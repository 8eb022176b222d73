using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SkuHandler.API.TextProvider
{
    /// <summary>
    /// Gives SKU items' captions once their texts are loaded (Setup).
    /// </summary>
    public interface ISkuTextProvider
    {
        string GetText(SkuModel skuModel);

        Task Setup<TModel>(TModel[] skuModels, string customAssetKey = null, CancellationToken token = default(CancellationToken))
            where TModel : SkuModel;
    }
}
