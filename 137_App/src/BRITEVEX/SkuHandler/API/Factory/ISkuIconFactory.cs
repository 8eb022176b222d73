using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;
using Monosyne.Scene.V3;

namespace BRITEVEX.SkuHandler.API.Factory
{
    /// <summary>
    /// Makes the icons of a batch of SKU items, alone or inside owner views, in the items' order; null on failure or
    /// cancellation.
    /// </summary>
    public interface ISkuIconFactory
    {
        Task<AbstractNode[]> CreateManyAsync<TModel>(TModel[] skus, string customAssetKey = "", CancellationToken token = default(CancellationToken))
            where TModel : SkuModel;

        Task<TView[]> CreateManyWithViewAsync<TView, TModel>(TModel[] skus, string customAssetKey = "", CancellationToken token = default(CancellationToken))
            where TView : class, ISkuOwner, IDisposableOwner, IDisposable
            where TModel : SkuModel;
    }
}
