// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.ISpinConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial interface ISpinConfig
    {
        int BlinkDuration { get; }
        int BlinkIterations { get; }
        int NoWinDelay { get; }
        int SpinSpeed { get; }
        int SpinStartDelay { get; }
        int SpinStopDelay { get; }
        bool UseAnticipation { get; }
    }
}
