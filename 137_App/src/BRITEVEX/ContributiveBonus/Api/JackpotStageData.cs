// The program's own model, written from its callers: one reading of the TrillionaireFactory jackpot stage (the slot's
// stage component reads it from the chips service: the stage level, the progress to the next stage in percent, and
// the next stage's reward).
namespace BRITEVEX.ContributiveBonus.Api
{
    public class JackpotStageData
    {
        public JackpotStageData(int level, double progress, double nextStageReward)
        {
            Level = level;
            Progress = progress;
            NextStageReward = nextStageReward;
        }

        public int Level { get; }

        public double Progress { get; }

        public double NextStageReward { get; }
    }
}
