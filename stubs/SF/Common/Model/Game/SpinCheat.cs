// Stand-in written from the program's callers: SF.Common.Model.Game.SpinCheat is used here but not held by this program.

namespace SF.Common.Model.Game
{
    public enum SpinCheat
    {
        AlternateResult,
        BullCrapCheat,
        CloseCheat,
        CustomCheat,
        Default,
        ForceReel,
        ForceSymbol,
        FreespinsBonusSimulation,
        FromDevice,
        NONE,
        None,
        NotDefined,
        Off,
        PastWheel,
        PastWheelActivity,
        PremiumCheatPlayMore,
        StopOnWheel,
        WinJacpot,
        _
    }
}
