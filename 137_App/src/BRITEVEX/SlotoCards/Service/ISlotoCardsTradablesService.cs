using System.Threading.Tasks;
using BRITEVEX.SlotoCards.Model;

namespace BRITEVEX.SlotoCards.Service
{
    /// <summary>
    /// The albums with cards to trade, never failing on a recoverable error.
    /// </summary>
    public interface ISlotoCardsTradablesService
    {
        Task<SlotoCardsTradablesModel> GetTradablesInfo();
    }
}
