/*
 * Gathers localized text for each card of the given sets from dynamic assets and returns it keyed
 * by card id. Each card asks the set's asset bundle, keyed by set id, for three texts named by
 * card id: name, how-to-get and did-you-know. Cards are fetched one after another, and each lookup
 * is awaited before the next one starts.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common.Logging;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCards;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using XLog;


namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class CardsInfoDtoProvider : ICardsInfoDtoProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CardsInfoDtoProvider");

        private readonly IDynamicAssetsService _assetsService;

        public CardsInfoDtoProvider(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
        }

        public async Task<Dictionary<int, ExtendedCardInfoDto>> ProvideCardsInfoDto(SetConfigDto[] sets)
        {
            var extendedCardsInfo = new Dictionary<int, ExtendedCardInfoDto>();
            foreach (var set in sets)
            {
                var assetKey = $"collectibles_cards_info_{set.id}";
                foreach (var card in set.cards)
                {
                    var cardNameAssetName = $"cardName_{card.id}";
                    var howToGetAssetName = $"howToGet_{card.id}";
                    var didYouKnowAssetName = $"didYouKnow_{card.id}";
                    var assetNames = new[] {cardNameAssetName, howToGetAssetName, didYouKnowAssetName};
                    var textAssets = await _assetsService.GetTextAssetsWithCache(assetKey, assetNames);
                    // A failed or empty lookup is logged at debug level, and the card is skipped
                    // without stopping the rest of the batch.
                    if (textAssets.IsNullOrEmpty())
                    {
                        Log.Debug(LogCategory.Feature, $"Can not get assets for assetKey = {assetKey}. assetNames: {string.Join(", ", assetNames)}");
                        continue;
                    }

                    // A card is added only when all three texts are present; a partial result
                    // leaves it out without logging.
                    if (textAssets.TryGetValue(cardNameAssetName, out var cardName) &&
                        textAssets.TryGetValue(howToGetAssetName, out var howToGet) &&
                        textAssets.TryGetValue(didYouKnowAssetName, out var didYouKnow))
                    {
                        // Add throws ArgumentException if the same card id appears in two sets or
                        // twice in one set.
                        extendedCardsInfo.Add(card.id, new ExtendedCardInfoDto
                        {
                            cardName = cardName,
                            howToGet = howToGet,
                            didYouKnow = didYouKnow
                        });
                    }
                }
            }
            return extendedCardsInfo;
        }
    }
}
