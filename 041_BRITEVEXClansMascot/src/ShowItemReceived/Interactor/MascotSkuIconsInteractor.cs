/*
 * Creates reward item views for a set of SKU models through the SKU icon factory, using one asset
 * id for all of them. A null result from the factory is logged and replaced by an empty array, so
 * GetIcons does not return null.
 */
using System.Threading;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.ClansMascot.ShowItemReceived.View;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Interactor
{
    public class MascotSkuIconsInteractor : IMascotSkuIconsInteractor
    {
        private readonly ISkuIconFactory _skuIconFactory;
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotSkuIconsInteractor");

        public MascotSkuIconsInteractor(ISkuIconFactory skuIconFactory)
        {
            _skuIconFactory = skuIconFactory;
        }

        public async Task<MascotRewardItemView[]> GetIcons(SkuModel[] skuModels, string assetId, CancellationToken stopToken)
        {
            var result = await _skuIconFactory.CreateManyWithViewAsync<MascotRewardItemView, SkuModel>(skuModels, assetId, stopToken);
            if (result == null)
            {
                Log.Error("Sku items can not be created by ISkuIconFactory. Returning empty list");
                return new MascotRewardItemView[] { };
            }
            return result;
        }
    }
}
