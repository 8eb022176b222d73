// Stand-in for the minigame engine's round data (NewMinigameEngine.Core.DtoBase), written from its callers: what a bonus
// answer tells a minigame round (the icons picked or shown, the amount of the level, the total win).
namespace NewMinigameEngine.Core
{
    public partial class DtoBase
    {
        public virtual long[] Icons { get; set; }
        public virtual long LevelAmount { get; set; }
        public virtual long TotalWin { get; set; }
    }
}
