/*
 * Exposes the finished board, its regular, special and full bonuses, and a float reward value. One
 * async call collects every bonus and reports success as a bool.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor
{
	public interface IBingoCollectRewardInteractor
	{
		BingoBoardState Board { get; }
        IReadOnlyCollection<SlotoCardsBingoUserBonus> RegularBonuses { get; }
        IReadOnlyCollection<SlotoCardsBingoUserBonus> SpecialBonuses { get; }
        SlotoCardsBingoUserBonus FullBonus { get; }
        float RewardValue { get; }

        Task<bool> CollectAllBonuses();

    }
}
