/*
 * Map lifecycle states; None is 0, so it is the default value.
 */
namespace BRITEVEX.Machines.Games.Game493.Map
{
    public enum MapState
    {
        None,
        Initializing,
        Idle,
        Open
    }
}
