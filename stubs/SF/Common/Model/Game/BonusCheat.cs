// Stand-in written from the program's callers: SF.Common.Model.Game.BonusCheat is used here but not held by this program. None (no cheat) is the default.

namespace SF.Common.Model.Game
{
    public enum BonusCheat
    {
        None,
        NONE,
        Off
    }
}
