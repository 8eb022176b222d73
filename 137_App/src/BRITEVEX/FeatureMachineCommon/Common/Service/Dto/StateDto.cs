// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Dto
{
    /// <summary>The machine's state: its reels and the player's spins and multiplier counter.</summary>
    public class StateDto
    {
        public ConfigurationDto configuration;
        public UserDto user;
    }
}
