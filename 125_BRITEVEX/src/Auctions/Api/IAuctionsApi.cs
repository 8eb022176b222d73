/*
 * Asynchronous auction API: reads info, collected items, game info and an alternative item, plays
 * and finishes an auction, accepts an offer, and fetches an animation config by flow id; four of
 * these calls return an AuctionsInfoDto.
 */
using System.Threading.Tasks;
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Dto.Animation;

namespace BRITEVEX.Auctions.Api
{
    #pragma warning disable
    public interface IAuctionsApi
    {
        Task<AuctionsInfoDto> GetInfo();

        Task<AuctionsItemsDto> GetCollectedItems();

        Task<AuctionsInfoDto> GetAlternativeItem();

        Task<AuctionsGameInfoDto> GetGameInfo();

        Task<AuctionsGamePlayDto> PlayAuction();

        Task<AuctionsInfoDto> FinishAuction();

        Task<AuctionsInfoDto> AcceptOffer();
        
        Task<AuctionsAnimationConfigDto> GetAnimation(int flowId);
    }
    #pragma warning restore
}
