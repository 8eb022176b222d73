using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.SkuHandler.API.Factory
{
    /// <summary>
    /// Makes SKU icon owners for scroll lists: the items' assets are loaded once (Setup), then owners are made as the
    /// list needs them.
    /// </summary>
    public interface IScrollSkuIconFactory
    {
        Task<bool> Setup<T>(T[] skus, string customAssetKey = "", CancellationToken token = default(CancellationToken))
            where T : SkuModel;

        T Create<T>() where T : class, ISkuOwner, IDisposableOwner, IDisposable;

        T CreateWithOwner<T>(T skuOwner) where T : class, ISkuOwner;
    }
}
