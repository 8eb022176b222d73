/*
 * Rotating icon source whose icons can be replaced with a jagged int array.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.IconSource
{
    public interface IUpdatableIconSource:IRotatingIconSource
    {
        void UpdateIcons(int[][] icons);
    }
}
