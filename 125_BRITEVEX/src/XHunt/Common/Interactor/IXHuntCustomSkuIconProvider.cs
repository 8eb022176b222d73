/*
 * Creates scene nodes from pairs of sku unit model and string for a hunt; the cancellation token
 * is optional and defaults to none.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.XHunt.Common.Interactor
{
    public interface IXHuntCustomSkuIconProvider
    {
        Task<AbstractNode[]> ProvideWithCreate(Tuple<BundleSkuUnitModel, string>[] pairs, string huntId, System.Threading.CancellationToken token = default);
    }
}
