// Stand-in for the Monosyne engine's touch point (Monosyne.Input.Touch): where a finger touches the screen, in world
// space.
namespace Monosyne.Input
{
    public class Touch
    {
        public Touch(Vector2D location)
        {
            Location = location;
        }

        public Vector2D Location { get; }
    }
}
