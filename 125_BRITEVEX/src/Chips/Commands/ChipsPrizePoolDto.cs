/*
 * Holds the prize pool amount that GetChipsPrizePoolCommand fetches through IChipsService.GetData.
 */
using SF.Common.Dto;

namespace BRITEVEX.Chips.Commands
{
        public class ChipsPrizePoolDto : IDto
        {
                public double amount;
        }
}
