/*
 * Names two tilt phases whose values, 1 and -1, give a sign when cast to int.
 */
namespace BRITEVEX.AdventuresJackpot
{
    public enum TiltPhase
    {
        Forward = 1,
        Backward = -1
    }
}
