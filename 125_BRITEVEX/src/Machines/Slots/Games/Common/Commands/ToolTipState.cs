/*
 * Tooltip state: None (0, the default), Shown or Closed.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
    public enum ToolTipState
    {
        None,
        Shown,
        Closed
    }
}
