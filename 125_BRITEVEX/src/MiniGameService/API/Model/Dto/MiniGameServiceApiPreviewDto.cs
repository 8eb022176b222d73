/*
 * Preview of one game: its wedges, each with its own rewards, plus a block of numeric target
 * settings and the game id.
 */
namespace BRITEVEX.MiniGameService.API.Model.Dto
{
    public class MiniGameServiceApiPreviewDto
    {
        public GameWedgeDto[] wedges;
        /// <summary>
        /// Typed as GameTarget, unlike the untyped info fields on wedges and rewards.
        /// </summary>
        public GameTarget info;
        public string gameId;
    }
    
    public class GameWedgeDto
    {
        public int wedgeId;
        public object info;
        public GameWedgeRewardDto[] rewards;
    }
    
    public class GameWedgeRewardDto
    {
        public string type;
        public object info;
    }
    
    public class GameTarget
    {
        public int targetType;
        public int level;
        public long duration;
        public double initialWin;
    }
}
