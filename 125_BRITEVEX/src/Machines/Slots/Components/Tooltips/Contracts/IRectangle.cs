/*
 * Anything that reports its bounds as a Monosyne rectangle through Size.
 */
namespace BRITEVEX.Machines.Slots.Components.Tooltips.Contracts
{
    public interface IRectangle
    {
        Monosyne.Rectangle Size { get; }
    }
}
