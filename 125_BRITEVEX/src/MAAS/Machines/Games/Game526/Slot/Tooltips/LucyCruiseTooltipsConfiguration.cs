/*
 * Root of the tier-tooltip asset: the list of balance tiers.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Tooltips
{
    public class LucyCruiseTooltipsConfiguration
    {
        public LucyCruiseTooltipItemConfiguration[] items;
    }
}
