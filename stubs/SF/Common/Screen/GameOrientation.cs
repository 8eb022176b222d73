// Stand-in written from the program's callers: SF.Common.Screen.GameOrientation is used here but not held by this program.

namespace SF.Common.Screen
{
    public enum GameOrientation
    {
        Landscape,
        Portrait,
        Unknown,
        Horizontal = Landscape
    }
}
