/*
 * Asynchronously builds reward item views for SKU models from an asset id, as one array; can be
 * cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.ShowItemReceived.View;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Interactor
{
    public interface IMascotSkuIconsInteractor
    {
        Task<MascotRewardItemView[]> GetIcons(SkuModel[] skuModels, string assetId, CancellationToken stopToken);
    }
}
