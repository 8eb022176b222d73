/*
 * Carries a jackpot result: total and jackpot rewards, the pins to re-initialise and the resulting
 * balls, all set once in the constructor.
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public class PachinkoJackpotResultModel
    {
        public readonly PachinkoRewardModel[] TotalRewards;
        public readonly PachinkoRewardModel[] JackpotRewards;
        public readonly PachinkoRewardPinModel[] PinsToReInit;
        public readonly PachinkoBallModel[] Balls;

        public PachinkoJackpotResultModel(PachinkoRewardModel[] totalRewards, PachinkoRewardModel[] jackpotRewards, PachinkoRewardPinModel[] pinsToReInit, PachinkoBallModel[] balls)
        {
            TotalRewards = totalRewards;
            JackpotRewards = jackpotRewards;
            PinsToReInit = pinsToReInit;
            Balls = balls;
        }

        /// <summary>
        /// The service returns this when the jackpot request fails. Every array is empty, none is
        /// null.
        /// </summary>
        public static readonly PachinkoJackpotResultModel Empty = new PachinkoJackpotResultModel(new PachinkoRewardModel[] { }, new PachinkoRewardModel[] { }, new PachinkoRewardPinModel[] { }, new PachinkoBallModel[] { });
    }
}
