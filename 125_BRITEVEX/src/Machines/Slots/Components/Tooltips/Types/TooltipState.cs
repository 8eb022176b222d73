/*
 * Tooltip states; None is 0 and so is the default value.
 */
namespace BRITEVEX.Machines.Slots.Components.Tooltips.Types
{
    public enum TooltipState
    {
        None,
        Show,
        Idle,
        Hide
    }
}
