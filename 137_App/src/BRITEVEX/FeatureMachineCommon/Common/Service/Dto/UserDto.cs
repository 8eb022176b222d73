// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Dto
{
    public class UserDto
    {
        public int spins;

        /// <summary>The multiplier counter (spins made since the last multiplier spin).</summary>
        public int multiplierCount;

        /// <summary>The multiplication the last multiplier spin applied.</summary>
        public int multiplicationValue;
    }
}
