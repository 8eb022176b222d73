/*
 * Auction service at model level: exposes a current InfoModel with an update event, and an
 * ItemCollected event carrying the collected model. It offers model-returning methods that match
 * the API's calls, with RefreshInfo in place of GetInfo, and adds SetExpired; GetAnimation's int
 * is named animationId here.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Api.Model.Animation;

namespace BRITEVEX.Auctions.Service
{
    public interface IAuctionsService
    {
        event Action InfoModelUpdated;
        
        event Action<AuctionsItemCollectedModel> ItemCollected;
        
        void SetExpired();

        AuctionsInfoModel InfoModel { get; }
        
        Task<AuctionsInfoModel> RefreshInfo();

        Task<AuctionsItemsModel> GetCollectedItems();

        Task<AuctionsGameInfoModel> GetGameInfo();

        Task<AuctionsGamePlayModel> PlayAuction();

        Task<AuctionsInfoModel> FinishAuction();

        Task<AuctionsInfoModel> AcceptOffer();

        Task<AuctionsInfoModel> GetAlternativeItem();

        Task<AuctionsAnimationConfigModel> GetAnimation(int animationId);
    }
}
