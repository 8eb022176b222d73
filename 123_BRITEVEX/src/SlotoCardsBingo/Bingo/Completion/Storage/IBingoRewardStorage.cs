/*
 * Splits reward storage into a read-only interface and a mutator that adds SetReward to replace
 * the reward.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Storage
{
	public interface IBingoRewardStorage
	{
		BingoBoardReward Reward { get; }
	}

	public interface IBingoRewardStorageMutator: IBingoRewardStorage
	{
		void SetReward(BingoBoardReward reward);
	}
}
