using System.Threading.Tasks;
using BRITEVEX.SlotoCards.Model;

namespace BRITEVEX.SlotoCards.API
{
    /// <summary>
    /// Fetches information about tradable cards.
    /// </summary>
    public interface ISlotoCardsTradablesApi
    {
        Task<SlotoCardsTradablesDto> TradablesInfo();
    }
}
