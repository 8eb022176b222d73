// Stand-in for the Monosyne engine's swipe direction (Monosyne.Input.SwipeDirection).
namespace Monosyne.Input
{
    public enum SwipeDirection
    {
        Left,
        Right,
        Up,
        Down
    }
}
