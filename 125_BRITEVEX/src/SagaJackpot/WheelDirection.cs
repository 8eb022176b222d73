/*
 * Wheel spin direction, 1 or -1. Its default value of 0 matches no named member.
 */
namespace BRITEVEX.SagaJackpot
{
    public enum WheelDirection
    {
        Clockwise = 1,
        CounterClockwise = -1
    }
}
