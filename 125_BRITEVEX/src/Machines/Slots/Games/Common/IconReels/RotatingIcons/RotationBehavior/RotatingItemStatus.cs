/*
 * Item rotation statuses; None is 0 and the rest count up from 1 in declared order.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.RotatingIcons.RotationBehavior
{
    public enum RotatingItemStatus
    {
        None = 0,
        Starting,
        Started,
        Rotation,
        Stopping,
        Stopped,
        Swap,
        Stop
    }
}
