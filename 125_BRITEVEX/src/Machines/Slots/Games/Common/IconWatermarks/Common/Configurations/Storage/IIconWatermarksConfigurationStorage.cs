/*
 * Keyed store of watermark configurations that raises ConfigurationUpdated with the key, the
 * change type and the configuration.
 */
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage {
    public delegate void IconWatermarkConfigurationUpdated(
        string watermarkKey,
        ConfigurationUpdateType type,
        IconWatermarksConfiguration iconWatermarksConfiguration);

    public interface IIconWatermarksConfigurationStorage {
        event IconWatermarkConfigurationUpdated ConfigurationUpdated;
        /// <summary>
        /// The size depends on both the watermark key and the reel engine id.
        /// </summary>
        Size GetWatermarkSize(string watermarkKey, int reelEngineId);
        void UpdateConfigurationByKey(string key, IconWatermarksConfiguration config);
        IconWatermarksConfiguration GetConfigurationByKey(string key);
        void RemoveConfigurationByKey(string watermarkKey);
    }
}
