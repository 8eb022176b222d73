// Stand-in written from the program's callers: MinigameEngine.Core.Configuration.MiniGameConfiguration is used here but not held by this program.

namespace MinigameEngine.Core.Configuration
{
    public partial class MiniGameConfiguration
    {
        public virtual dynamic Rounds { get; set; }
    }
}
