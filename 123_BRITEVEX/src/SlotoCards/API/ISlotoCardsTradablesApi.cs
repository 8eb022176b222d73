/*
 * Declares a single async call returning SlotoCardsTradablesDto, with no parameters.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service.Dto;

namespace BRITEVEX.SlotoCards.API
{
    public interface ISlotoCardsTradablesApi
    {
        Task<SlotoCardsTradablesDto> TradablesInfo();
    }
}
