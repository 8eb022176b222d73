/*
 * Declares an async, cancellable contract that turns a SKU model into tooltip text, with help from
 * an icon text provider.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.CasinoGuard.Tooltips.TextProvider
{
    public interface ICasinoGuardRewardsTextProvider
    {
        Task<string> GetSkuText(SkuModel skuModel, ICasinoGuardSkuIconTextProvider textProvider, CancellationToken cancellationToken);
    }
}
