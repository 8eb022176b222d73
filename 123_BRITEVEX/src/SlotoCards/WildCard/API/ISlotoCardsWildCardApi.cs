/*
 * Same shape of game list and full-info calls as choose-package, but the play call returns
 * UniformResponse<WildCardGamePlayDto> rather than a bare DTO.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.SlotoCards.WildCard.Model;

namespace BRITEVEX.SlotoCards.WildCard.API
{
    public interface ISlotoCardsWildCardApi
    {
        Task<WildCardGameListDto> GetWildCardGamesInfo();
        Task<WildCardGameFullDto> GetWildCardGameFullInfo(string gameId);
        Task<UniformResponse<WildCardGamePlayDto>> WildCardSelectedPlayGame(string gameId, int wedgeId);
    }
}
