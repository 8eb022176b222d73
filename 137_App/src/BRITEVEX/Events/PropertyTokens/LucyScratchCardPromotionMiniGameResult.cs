// Stand-in written from the program's callers: BRITEVEX.Events.PropertyTokens.LucyScratchCardPromotionMiniGameResult is used here but not held by this program.

namespace BRITEVEX.Events.PropertyTokens
{
    public partial class LucyScratchCardPromotionMiniGameResult
    {
        public virtual dynamic Multiplier { get; set; }
        public virtual dynamic TotalBet { get; set; }
        public virtual dynamic TotalWin { get; set; }
    }
}
