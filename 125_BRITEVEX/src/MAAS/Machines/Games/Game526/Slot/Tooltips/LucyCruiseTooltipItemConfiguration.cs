/*
 * Describes one balance tier: its id, balance threshold, display time and a tooltip id.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Tooltips
{
    public class LucyCruiseTooltipItemConfiguration
    {
        public int id;
        public double balance;
        public int time;
        public string tooltip_id;
    }
}
