namespace BRITEVEX.PickGame.API.Model.Rewards
{
    /// <summary>A progressive jackpot won by a pick: the amount and the bonus that pays it. Empty is no win.</summary>
    public class PickGameJackpotWinModel
    {
        public static readonly PickGameJackpotWinModel Empty = new PickGameJackpotWinModel(0, string.Empty);

        public PickGameJackpotWinModel(double rewardAmount, string bonusId)
        {
            RewardAmount = rewardAmount;
            BonusId = bonusId;
        }

        public double RewardAmount { get; }

        public string BonusId { get; }
    }
}
