// Stand-in written from the program's callers: SF.Common.Model.Game.SpinCheat is used here but not held by this program. None (no cheat) is the default.

namespace SF.Common.Model.Game
{
    public enum SpinCheat
    {
        None,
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
