/*
 * Tilt direction with the values 1 and -1. Its default value of 0 matches no named member.
 */
namespace BRITEVEX.SagaJackpot
{
    public enum TiltPhase
    {
        Forward = 1,
        Backward = -1
    }
}
