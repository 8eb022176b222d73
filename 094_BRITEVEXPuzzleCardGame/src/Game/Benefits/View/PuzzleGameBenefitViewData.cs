/*
 * Immutable carrier of one reward's type, optional image URL and displayed count, passed from the
 * benefits row down to each slot's content view.
 */
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Benefits.View
{
	public class PuzzleGameBenefitViewData
	{
		public PuzzleGameBenefitViewData( PuzzleGameRewardType type, string rewardUrl, int count )
		{
			Type = type;
			RewardUrl = rewardUrl;
			Count = count;
		}

		public PuzzleGameRewardType Type { get; }
		public string RewardUrl { get; }
		public int Count { get; }
	}
}
