// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.SpinConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial class SpinConfig
    {
        public static int SpinStopDelay { get; set; }
        public static bool UseAnticipation { get; set; }
    }
}
