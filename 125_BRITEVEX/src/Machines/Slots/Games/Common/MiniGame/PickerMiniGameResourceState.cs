/*
 * Resource lifecycle of a picker mini game; None is 0, the default.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.MiniGame
{
    public enum PickerMiniGameResourceState
    {
        None = 0,
        ResourceLoaded,
        ResourceUnloaded,
    }
}
