using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service
{
    /// <summary>
    /// Fetches raw tradables data from the service.
    /// </summary>
    internal interface ICardsTradableService
    {
        Task<SlotoCardsTradablesDto> GetTradablesData();
    }
}
