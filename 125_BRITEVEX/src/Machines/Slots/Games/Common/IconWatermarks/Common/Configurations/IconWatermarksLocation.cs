// ReSharper disable once CheckNamespace

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations {
    /// <summary>
    /// Watermark corner positions; None is 0, the default for an unset field.
    /// </summary>
    public enum IconWatermarksLocation {
        None,
        TopRight,
        TopLeft,
        BottomRight,
        BottomLeft
    }
}
