/*
 * Read-only reward record holding bet, machine, spin limit, booster id and booster value. The
 * controller multiplies TotalBet by SpinLimit to get the coins a player must hold, for example 100
 * × 20 = 2000.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models
{
    public class Episodes2BoosterRewardDto
    {
        /// <summary>
        /// Shared all-zero instance that the controller passes to Complete on its early-exit paths.
        /// </summary>
        public static readonly Episodes2BoosterRewardDto Empty = new Episodes2BoosterRewardDto(0, 0, 0, 0, 0);
        public readonly double TotalBet;
        public readonly int MachineId;
        public readonly double SpinLimit;
        public readonly int BoosterId;
        public readonly int BoosterValue;

        public Episodes2BoosterRewardDto(double totalBet, int machineId, double spinLimit, int boosterId,  int boosterValue)
        {
            TotalBet = totalBet;
            MachineId = machineId;
            SpinLimit = spinLimit;
            BoosterId = boosterId;
            BoosterValue = boosterValue;
        }
    }
}
