/*
 * Returns shiny info from the shared storage, fetching and building it on first use.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Service;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Provider
{
    internal class ShinyInfoProvider : IShinyInfoProvider
    {
        private readonly IShinyInfoService _service;
        private readonly IShinyInfoStorageMutable _shinyInfoStorage;
        private readonly IShinyInfoBuilder _infoBuilder;

        public ShinyInfoProvider(IShinyInfoService service, IShinyInfoStorageMutable shinyInfoStorage, IShinyInfoBuilder infoBuilder)
        {
            _service = service;
            _shinyInfoStorage = shinyInfoStorage;
            _infoBuilder = infoBuilder;
        }

        public async Task<ShinyInfo> GetShinyInfo()
        {
            ShinyInfo shinyInfo = _shinyInfoStorage.ShinyInfo;
            // Storage is a single shared instance, so after one successful load every later call
            // returns the same object without making a request.
            if (shinyInfo == null)
            {
                var shinyInfoDto = await _service.GetShinyInfo();
                // A null DTO is returned as null and nothing is stored, so the next call tries the
                // server again.
                if (shinyInfoDto == null)
                {
                    return null;
                }
                shinyInfo = _infoBuilder.Build(shinyInfoDto);
                _shinyInfoStorage.SetShinyInfo(shinyInfo);
            }

            return shinyInfo;
        }
    }
}
