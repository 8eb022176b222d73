/*
 * Drives the reward screen animation. Initialize receives the regular bonuses, the special bonuses
 * and the single full bonus. Animate runs asynchronously and stops early when its cancellation
 * token fires.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
	public interface IBingoRewardScreenAnimator
	{
		void Initialize(IReadOnlyCollection<SlotoCardsBingoUserBonus> regularBonuses,
			IReadOnlyCollection<SlotoCardsBingoUserBonus> specialBonuses,
			SlotoCardsBingoUserBonus fullBonus);

		Task Animate(CancellationToken cancellationToken);
    }
}
