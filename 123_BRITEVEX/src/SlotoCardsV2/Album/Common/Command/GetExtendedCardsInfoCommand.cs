/*
 * Builds extended card info for the given set configs. First it asks the dynamic assets service to
 * refresh two assets per set, then it hands the sets to the card-info provider and returns the
 * provider's dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;


namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetExtendedCardsInfoCommand :IGetExtendedCardsInfoCommand
    {
        private readonly IDynamicAssetsService _assetsService;
        private readonly ICardsInfoDtoProvider _cardInfoProvider;

        public GetExtendedCardsInfoCommand( IDynamicAssetsService assetsService, ICardsInfoDtoProvider cardInfoProvider )
        {
            _assetsService = assetsService;
            _cardInfoProvider = cardInfoProvider;
        }

        public async Task<Dictionary<int, ExtendedCardInfoDto>> Execute(SetConfigDto[] sets )
        {
            var assetsNames = new List< string >();

            foreach (SetConfigDto set in sets)
            {
                // For set id 7 this adds "collectibles_cards_info_7" and
                // "collectibles_set_info_7".
                assetsNames.Add( $"collectibles_cards_info_{set.id}" );
                assetsNames.Add( $"collectibles_set_info_{set.id}" );
            }
            // The refresh is awaited before the provider runs, so it has finished first. An empty
            // sets array still triggers a call with no names.
            await _assetsService.UpdateAssetsCacheIfNeeded( assetsNames.ToArray() );

            var contentInfoDto = await _cardInfoProvider.ProvideCardsInfoDto( sets );
            
            return contentInfoDto;
        }
    }
}
