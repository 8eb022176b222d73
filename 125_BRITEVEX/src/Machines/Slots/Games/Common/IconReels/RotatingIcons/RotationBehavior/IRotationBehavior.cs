/*
 * Applies a rotation step for an item index at a game time, returning its status.
 */
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.RotatingIcons.RotationBehavior
{
    public interface IRotationBehavior
    {
        RotatingItemStatus Apply(int currentIndex, GameTime time);
    }
}
