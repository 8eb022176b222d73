/*
 * Reads a player-level range from dynamic config once, at construction, and reports whether a
 * level lies inside it.
 */
using DynamicConfig;

namespace BRITEVEX.Segmentation.Settings
{
    public class SegmentationSettings
    {
        private readonly int _fromLevel;
        private readonly int _toLevel;

        public SegmentationSettings(IDynamicConfig dynamicConfig)
        {
            dynamicConfig.TryGet("ftue_config:features_from_level", out _fromLevel);
            dynamicConfig.TryGet("ftue_config:features_to_level", out _toLevel);
        }

        public bool IsValidLevel(int userLevel)
        {
            // Both bounds are inclusive: with 3 and 10, levels 3 and 10 pass and 11 fails.
            return userLevel >= _fromLevel && userLevel <= _toLevel;
        }
    }
}
