/*
 * Names the two wheel turning directions, valued 1 and -1 so that a cast to int gives a sign.
 */
namespace BRITEVEX.AdventuresJackpot
{
    public enum WheelDirection
    {
        Clockwise = 1,
        CounterClockwise = -1,
    }
}
