// Stand-in for the Monosyne engine's touch point (Monosyne.Input.Touch): where a finger touches the screen, in world
// space, and the device that made it.
namespace Monosyne.Input
{
    public class Touch
    {
        public Touch(Vector2D location)
        {
            Location = location;
        }

        /// <summary>A touch as the device reports it: its device, whether it is the primary one, its id, where, and when.</summary>
        public Touch(TouchDeviceType deviceType, bool isPrimary, int id, Point position, long timestamp)
            : this(new Vector2D(position.X, position.Y))
        {
            DeviceType = deviceType;
            IsPrimary = isPrimary;
            Id = id;
        }

        /// <summary>Where the touch is (a field, as the engine's: callers hand it on by reference).</summary>
        public Vector2D Location;

        public TouchDeviceType DeviceType { get; }

        public bool IsPrimary { get; }

        public int Id { get; }
    }
}
