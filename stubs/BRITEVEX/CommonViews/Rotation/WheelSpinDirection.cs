// Stand-in for the common views' wheel spin direction (BRITEVEX.CommonViews.Rotation). Callers spell the two
// directions several ways; each spelling names the same value.
namespace BRITEVEX.CommonViews.Rotation
{
    public enum WheelSpinDirection
    {
        Clockwise = 0,
        ClockWise = Clockwise,
        Counterclockwise = 1,
        CounterClockwise = Counterclockwise,
        CounterClockWise = Counterclockwise
    }
}
