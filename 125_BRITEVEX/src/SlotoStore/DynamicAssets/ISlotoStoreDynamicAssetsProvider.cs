/*
 * Contract for fetching the store's remote assets: RequestAssets returns nothing to await,
 * RequestAssetsAndWait reports a bool, and the getters return image streams or the grid
 * configuration asynchronously.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoStore.DynamicAssets.Dto;
using BRITEVEX.SlotoStore.ViewModel;

namespace BRITEVEX.SlotoStore.DynamicAssets
{
    public interface ISlotoStoreDynamicAssetsProvider
    {
        void RequestAssets();

        Task<bool> RequestAssetsAndWait(CancellationToken cancellationToken);

        Task<Stream> GetSidebarItemImageByType(SlotoStoreSectionType type);

        Task<Stream> GetPopupBackground();

        Task<SlotoStoreGridConfigurationDto> GetGridConfiguration(CancellationToken cancellationToken);
    }
}
