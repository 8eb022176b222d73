// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotProgressionInfoModel is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotProgressionInfoModel
    {
        public static global::BRITEVEX.Jackpot.API.Dto.JackpotProgressionInfoModel Empty { get; set; }
        public virtual int Level { get; set; }
        public virtual double LevelLowerBoundary { get; set; }
        public virtual dynamic LevelReward { get; set; }
        public virtual double LevelUpperBoundary { get; set; }
        public virtual double Progress { get; set; }
    }
}
