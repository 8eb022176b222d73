using System.Linq;

namespace BRITEVEX.BoardGame.API.Model.Reward
{
	/// <summary>
	/// The rewards of one roll, in the order they are shown.
	/// </summary>
	public class BoardRewardsListModel
	{
		public static readonly BoardRewardsListModel Empty = new BoardRewardsListModel(new BoardRewardModel[0]);

		public BoardRewardModel[] Rewards { get; }

		public BoardRewardsListModel(BoardRewardModel[] rewards)
		{
			Rewards = rewards;
		}

		public BoardRewardsListModel FilterOnlyMapPrize()
		{
			return new BoardRewardsListModel(Rewards.Where(r => r.Source == BoardRewardSourceType.Map).ToArray());
		}
	}
}
