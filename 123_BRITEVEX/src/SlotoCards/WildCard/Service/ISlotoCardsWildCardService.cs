/*
 * Service form of the wild card API: models replace DTOs, and the play call yields a
 * WildCardResponseType instead of UniformResponse.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.WildCard.Model;

namespace BRITEVEX.SlotoCards.WildCard.Service
{
    public interface ISlotoCardsWildCardService
    {
        Task<WildCardGameShortModel[]> GetWildCardGamesSafe();
        Task<WildCardGameFullModel> GetWildCardGameFullModelSafe(string gameId);
        Task<WildCardResponseType> WildCardSelectedPlaySafe(string gameId, int wedgeId);
    }
}
