/*
 * Play state of a picker mini game; None, value 0, is the default.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.MiniGame
{
    public enum PickerMiniGameState
    {
        None = 0,
        Started,
        Finished,
    }
}
