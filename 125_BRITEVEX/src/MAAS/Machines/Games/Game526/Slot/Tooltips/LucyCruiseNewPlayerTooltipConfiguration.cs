/*
 * Holds the number of performed spins needed before the store button unlocks.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Tooltips
{
    public class LucyCruiseNewPlayerTooltipConfiguration
    {
        public int unlock_store_amount;
    }
}
