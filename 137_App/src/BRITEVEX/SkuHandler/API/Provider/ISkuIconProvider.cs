using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SkuHandler.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.SkuHandler.API.Provider
{
    /// <summary>
    /// Gives SKU items' icon nodes, made anew or taken from the ones it made before.
    /// </summary>
    public interface ISkuIconProvider
    {
        Task<AbstractNode[]> ProvideWithCache<TModel>(TModel[] skus, string customAssetKey = "", CancellationToken token = new CancellationToken())
            where TModel : SkuModel;

        Task<AbstractNode[]> ProvideWithCreate<TModel>(TModel[] skus, string customAssetKey = "", CancellationToken token = new CancellationToken())
            where TModel : SkuModel;
    }
}
