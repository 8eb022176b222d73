/*
 * Creates SKU icons for a reward and a plus node, both from an asset tag and cancellable; Create
 * returns the icon wrapper, CreatePlus a bare scene node.
 */
namespace BRITEVEX.CasinoGuard.SKUsIcons.Factory
{
    using System.Threading;
    using System.Threading.Tasks;
    using BRITEVEX.CasinoGuard.Model;
    using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;

    using Monosyne.Scene.V3;

    public interface ICasinoGuardSkuIconFactory
    {
        Task<ICasinoGuardSkuIcon> Create(string assetTag, CasinoGuardRewardModel reward, CancellationToken token);
        Task<AbstractNode> CreatePlus(string assetTag, CancellationToken token);
    }
}
