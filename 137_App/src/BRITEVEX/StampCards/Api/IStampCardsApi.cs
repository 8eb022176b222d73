using System.Threading.Tasks;
using BRITEVEX.StampCards.Api.Dto;

namespace BRITEVEX.StampCards.Api
{
    /// <summary>The stamp cards' server calls: the player's stamp cards (`stamp`).</summary>
    public interface IStampCardsApi
    {
        Task<StampCardsGetCardsResponse> GetStampCards();
    }
}
