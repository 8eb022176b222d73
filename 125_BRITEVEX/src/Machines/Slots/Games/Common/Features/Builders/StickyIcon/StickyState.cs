/*
 * Sticky icon states; None is 0, the default value.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcon
{
    public enum StickyState
    {
        None,
        TurnOn,
        Sticky,
        TurnOff
    }
}
