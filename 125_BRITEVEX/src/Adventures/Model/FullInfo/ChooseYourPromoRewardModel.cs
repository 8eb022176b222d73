/*
 * Holds a reward that lets the player pick a promotion, identified by the poll id from the server.
 */
using BRITEVEX.Adventures.API.Dto;

namespace BRITEVEX.Adventures.Model.FullInfo
{
	public class ChooseYourPromoRewardModel : RewardModel
	{
		public readonly string PollId;

		public ChooseYourPromoRewardModel(string pollId) : base(AdventuresRewardSkuIdType.PromotionChoice)
		{
			PollId = pollId;
		}
	}
}
