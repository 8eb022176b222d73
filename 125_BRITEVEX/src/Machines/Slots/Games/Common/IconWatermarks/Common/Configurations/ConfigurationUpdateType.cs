// ReSharper disable once CheckNamespace

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations {
    /// <summary>
    /// Kind of change passed with each watermark configuration update event.
    /// </summary>
    public enum ConfigurationUpdateType {
        Added,
        Updated,
        Removed
    }
}
