/*
 * Provides the loaded board reward, an async load that returns that reward, and a double special
 * prize.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor
{
    public interface IBingoRewardInteractor
    {
        BingoBoardReward Reward { get; }
        Task<BingoBoardReward> LoadBonuses();
        double SpecialPrize { get; }
    }
}
