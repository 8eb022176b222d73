// Stand-in written from the program's callers: SF.Common.Model.Game.BonusCheat is used here but not held by this program.

namespace SF.Common.Model.Game
{
    public enum BonusCheat
    {
        NONE,
        None,
        Off
    }
}
