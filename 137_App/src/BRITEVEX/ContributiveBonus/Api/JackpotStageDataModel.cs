// The program's own model, written from its callers: the jackpot stage as shown (CurrentData) and as last read
// (UpdatedData), and the reward of the stage reached. Set gives both the one reading; an update changes only the
// reading, so the model has changed until the views show it.
namespace BRITEVEX.ContributiveBonus.Api
{
    public class JackpotStageDataModel
    {
        public JackpotStageData CurrentData { get; private set; }

        public JackpotStageData UpdatedData { get; private set; }

        public bool IsStageModelChanged => UpdatedData != CurrentData;

        public double StageReward { get; private set; }

        public void SetJackpotStageData(JackpotStageData data)
        {
            CurrentData = data;
            UpdatedData = data;
        }

        public void UpdateJackpotStageData(JackpotStageData data)
        {
            UpdatedData = data;
        }

        public void SetJackpotStageReward(double reward)
        {
            StageReward = reward;
        }
    }
}
