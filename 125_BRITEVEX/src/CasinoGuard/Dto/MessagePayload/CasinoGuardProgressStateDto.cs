/*
 * Shape of the rule engine user-state JSON: bar size and progress, the current jar index, and the
 * active booster id with its remaining spins.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
    public class CasinoGuardProgressStateDto : IDto
    {
        public double barSize;
        public double barProgress;
        public int currentJarIndex;
        public int remainingBoostedSpins;
		public string boosterId;
    }
}
