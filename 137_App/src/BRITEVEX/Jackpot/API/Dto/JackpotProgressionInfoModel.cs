// Written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotProgressionInfoModel, the player's jackpot progression: the level,
// its lower and upper point boundaries, the points reached and the level's coin reward. Empty is the one "no progression" value the
// panels compare against.

namespace BRITEVEX.Jackpot.API.Dto
{
    public class JackpotProgressionInfoModel
    {
        public static JackpotProgressionInfoModel Empty { get; } = new JackpotProgressionInfoModel();

        public int Level { get; set; }

        public long LevelLowerBoundary { get; set; }

        public long LevelUpperBoundary { get; set; }

        public double Progress { get; set; }

        public long LevelReward { get; set; }
    }
}
