namespace BRITEVEX.PickGame.Model.Dto.Rewards.RewardResult
{
	public class MiniGameRewardResultDto
	{
		public string gameId;
	}
}
