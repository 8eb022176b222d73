/*
 * Holds a single bingo board reward. The setter and SetReward both replace it without any check,
 * and one instance serves both interfaces.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Storage
{
    public class BingoRewardStorage : IBingoRewardStorageMutator, IBingoRewardStorage
    {
        #region Public Interface

        public BingoBoardReward Reward { get; set; }

        public void SetReward(BingoBoardReward reward)
        {
            Reward = reward;
        }

        #endregion
    }
}
