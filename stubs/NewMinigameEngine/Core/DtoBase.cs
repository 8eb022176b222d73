// Stand-in written from the program's callers: NewMinigameEngine.Core.DtoBase is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class DtoBase
    {
        public virtual dynamic Icons { get; set; }
        public virtual dynamic LevelAmount { get; set; }
        public virtual long TotalWin { get; set; }
    }
}
