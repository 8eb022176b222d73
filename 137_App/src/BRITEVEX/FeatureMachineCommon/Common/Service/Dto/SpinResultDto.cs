// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Dto
{
    public class SpinResultDto
    {
        public UserDto user;

        /// <summary>Where each reel stops, the first reel first.</summary>
        public ReelResultDto[] reels;

        public PrizeDto[] prizes;
    }
}
