/*
 * Target type of ChipsApi.GetState; all four fields stay 0 when the request is skipped.
 */
using Core;

namespace BRITEVEX.Chips.Net.Dto
{
    public class ChipsDto
    {
        public double chipsAmount;
        public double averageBet;
        public double averageTotalBet;
        public double jackPot;
    }
}
