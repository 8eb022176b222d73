/*
 * Rotation phases numbered 0 to 6 from Idle to Stop; the trailing Count is 7, the number of phases
 * before it.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.RotatingIcons
{
    public enum RotationPhase
    {
        // Фаза Idle (ожидание)
        Idle = 0,
        StartRequested,
        Starting,
        Rotating,
        StopRequested,
        Stopping,
        Stop,
        // количество фаз
        Count
    }
}
