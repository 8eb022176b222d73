// Stand-in for the Monosyne engine's swipe direction (Monosyne.Input.SwipeDirection).
namespace Monosyne.Input
{
    public enum SwipeDirection
    {
        Left,
        Right,
        Up,
        Down,
        /// <summary>The compass names 125/Dashes' info popup reads (west is left).</summary>
        West = Left,
        East = Right
    }
}
