using BRITEVEX.PickGame.Model.Dto.Rewards;

namespace BRITEVEX.PickGame.API.Model.Rewards
{
    /// <summary>
    /// A pick's progressive jackpot reward: the index of the jackpot it moved (-1 for none), the jackpots' amounts and
    /// the jackpot won (Empty for none). Empty is the one instance of no jackpot reward.
    /// </summary>
    public class PickGameJackpotRewardModel : PickGameBaseRewardModel
    {
        public static readonly PickGameJackpotRewardModel Empty = new PickGameJackpotRewardModel(
            PickGameSkuIdStorage.Jackpot, -1, new PickGameJackpotModel[0], PickGameJackpotWinModel.Empty);

        public PickGameJackpotRewardModel(string skuId, int progressedJackpotIndex, PickGameJackpotModel[] jackpots,
            PickGameJackpotWinModel jackpotWin) : base(skuId)
        {
            ProgressedJackpotIndex = progressedJackpotIndex;
            Jackpots = jackpots;
            JackpotWin = jackpotWin;
        }

        public int ProgressedJackpotIndex { get; }

        public PickGameJackpotModel[] Jackpots { get; }

        public PickGameJackpotWinModel JackpotWin { get; }
    }
}
