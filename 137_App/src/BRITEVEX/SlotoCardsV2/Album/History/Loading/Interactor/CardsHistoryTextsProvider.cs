using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Service;
using DynamicConfig;

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Interactor
{
    /// <summary>
    /// The text shown for each trigger a card came from, by trigger: the "historyTriggerTexts" of the cards' triggers asset
    /// ("collectibles:triggers_assets_id", the object the cards-received popups read their trigger texts from: guessed, as
    /// no file names the history's own); null when the asset does not load.
    /// </summary>
    internal class CardsHistoryTextsProvider : ICardsHistoryTextsProvider
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly string _triggersAssetId;

        public CardsHistoryTextsProvider(IDynamicConfig dynamicConfig, IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _triggersAssetId = dynamicConfig.Get<string>("collectibles:triggers_assets_id");
        }

        public async Task<IReadOnlyDictionary<string, string>> GetTriggerTexts()
        {
            var dto = await _dynamicAssetsService.GetObjectAssetWithCache<CardsHistoryTextDto>(_triggersAssetId,
                CardsReceivedTextsProvider.CardsReceivedTriggersAssetsName);
            return dto?.historyTriggerTexts
                .Where(text => text.trigger != null)
                .GroupBy(text => text.trigger)
                .ToDictionary(group => group.Key, group => group.First().text);
        }
    }
}
