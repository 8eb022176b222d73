using System.Linq;
using SF.Common.Model;

namespace BRITEVEX.BoardGame.API.Model.Reward
{
	/// <summary>
	/// The rewards of one roll, in the order they are shown. Board prizes (mid-board and final) are shown on the board;
	/// map prizes (the map's and the challenge's) are shown on the map once the challenge is finished.
	/// </summary>
	public class BoardRewardsListModel
	{
		public static readonly BoardRewardsListModel Empty = new BoardRewardsListModel(new BoardRewardModel[0]);

		public BoardRewardModel[] Rewards { get; }

		public BoardRewardsListModel(BoardRewardModel[] rewards)
		{
			Rewards = rewards;
		}

		public bool HasRewards => Rewards.Length > 0;

		public bool HasChallengeFinishReward => Rewards.Any(r => r.Source == BoardRewardSourceType.Challenge);

		public bool HasSlotoCardsReward => Rewards.Any(r => r.Sku.Id == SkuId.Card);

		/// <summary>
		/// Whether the roll finished the board: its rewards hold the board's final prize of the board's finish SKU.
		/// </summary>
		public bool HasBoardFinishReward(SkuId boardFinishedSkuId) =>
			Rewards.Any(r => r.Source == BoardRewardSourceType.Final && r.Sku.Id == boardFinishedSkuId);

		public BoardRewardsListModel FilterOnlyMapPrize()
		{
			return new BoardRewardsListModel(Rewards.Where(IsMapPrize).ToArray());
		}

		public BoardRewardsListModel FilterOnlyBoardPrize()
		{
			return new BoardRewardsListModel(Rewards.Where(r => !IsMapPrize(r)).ToArray());
		}

		private static bool IsMapPrize(BoardRewardModel reward) =>
			reward.Source == BoardRewardSourceType.Map || reward.Source == BoardRewardSourceType.Challenge;
	}
}
