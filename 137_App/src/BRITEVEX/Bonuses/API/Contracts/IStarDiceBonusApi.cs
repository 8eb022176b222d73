// Written from the program's callers: the legacy star dice bonus server calls (BRITEVEX.Bonuses.API.Contracts), as
// 125/StarDiceBonus's controller uses them: roll the dice, collect the win.
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models.DiceBonus;

namespace BRITEVEX.Bonuses.API.Contracts
{
    public interface IStarDiceBonusApi
    {
        Task<SpinStarDiceBonusResponse> SpinDiceBonus();

        Task<CollectStarDiceBonusResponse> CollectDiceBonus();
    }
}
