/*
 * Carries progress messages: a list of id/amount pairs from which the spin counter is read, plus a
 * group id.
 */
using SF.Common.Dto;


namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Tooltips
{
    public class LucyCruiseNewPlayerTooltipDto : IDto
    {
        public LucyCruiseSpinAndAvgBetDto[] averageBet;
        public string groupId;
    }

    public class LucyCruiseSpinAndAvgBetDto
    {
        public string id;
        public double amount;
    }
}
