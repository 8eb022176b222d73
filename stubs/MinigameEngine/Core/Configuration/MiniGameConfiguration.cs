// Stand-in written from the program's callers: MinigameEngine.Core.Configuration.MiniGameConfiguration is used here but not held by this program.

namespace MinigameEngine.Core.Configuration
{
    public partial class MiniGameConfiguration
    {
        /// <summary>The mini-game's rounds, in the order they are played.</summary>
        public virtual global::System.Collections.Generic.List<RoundConfiguration> Rounds { get; set; } = new global::System.Collections.Generic.List<RoundConfiguration>();
    }
}
