// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.ISpinConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial interface ISpinConfig
    {
        int BlinkDuration { get; set; }
        int BlinkIterations { get; set; }
        int NoWinDelay { get; set; }
        int SpinSpeed { get; set; }
        int SpinStartDelay { get; set; }
        int SpinStopDelay { get; set; }
        bool UseAnticipation { get; set; }
    }
}
