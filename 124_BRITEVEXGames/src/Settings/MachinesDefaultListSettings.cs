/*
 * Reads a level range from dynamic config and checks whether a user level falls inside it.
 */
namespace BRITEVEX.Games.Settings
{
    using DynamicConfig;

    public class MachinesDefaultListSettings
    {
        private readonly int _fromLevel;
        private readonly int _toLevel;

        public MachinesDefaultListSettings(IDynamicConfig dynamicConfig)
        {
            dynamicConfig.TryGet("ftue_config:machines_from_level", out _fromLevel);
            dynamicConfig.TryGet("ftue_config:machines_to_level", out _toLevel);
        }
        
        public bool IsValidLevel(int userLevel)
        {
            // Both ends are included. With a range of 1 to 5, levels 1 and 5 pass and level 6 does
            // not.
            return userLevel >= _fromLevel && userLevel <= _toLevel;
        }
    }
}
