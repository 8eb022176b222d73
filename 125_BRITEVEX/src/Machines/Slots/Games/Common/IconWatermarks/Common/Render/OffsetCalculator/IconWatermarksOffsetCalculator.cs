/*
 * Turns a watermark size and a location name into an offset inside one symbol cell of a given reel
 * engine, using that engine's SymbolSize from the reel configs list, which is indexed by reel
 * engine id. Each result is the point half a watermark in from the chosen corner, so the
 * watermark's centre lands there.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.OffsetCalculator
{
    using System;
    using System.Collections.Generic;
    using Configurations;
    using Monosyne;
    using global::ReelsEngine;

    /// <summary>
    /// Calculates watermark's position offset relative to specific position for specific <see cref="ReelEngine"/>.
    /// </summary>
    public class IconWatermarksOffsetCalculator : IIconWatermarksOffsetCalculator
    {
        /// <summary>
        /// Contains configuration data for every reel engine.
        /// </summary>
        private readonly IReadOnlyList<IReelsConfig> _reelsConfigs;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconWatermarksOffsetCalculator"/> class.
        /// </summary>
        /// <param name="reelsConfigs">Contains configuration data for every reel engine.</param>
        public IconWatermarksOffsetCalculator(IReadOnlyList<IReelsConfig> reelsConfigs)
        {
            this._reelsConfigs = reelsConfigs;
        }

        /// <summary>
        /// Returns Vector2D.Infinity for a zero size or a location that matches no handled corner.
        /// </summary>
        public Vector2D Calculate(Size watermarkSize, int reelEngineId, string watermarkLocationRaw)
        {
            if (Size.IsValueZero(ref watermarkSize))
            {
                return Vector2D.Infinity;
            }

            float halfWatermarkWidth = watermarkSize.Width / 2f;
            float halfWatermarkHeight = watermarkSize.Height / 2f;
            IReelsConfig reelsConfig = this._reelsConfigs[reelEngineId];
            // The TryParse result is ignored, so the switch alone decides what an unparsed string
            // yields.
            Enum.TryParse(watermarkLocationRaw, out IconWatermarksLocation location);

            switch (location)
            {
                case IconWatermarksLocation.TopRight:
                    // Example: SymbolSize.X 200 and width 40 give x = 200 - 40 + 20 = 180, and y
                    // is half the watermark height.
                    return new Vector2D(reelsConfig.SymbolSize.X - watermarkSize.Width + halfWatermarkWidth, halfWatermarkHeight);
                case IconWatermarksLocation.TopLeft:
                    return new Vector2D(halfWatermarkWidth, halfWatermarkHeight);
                case IconWatermarksLocation.BottomRight:
                    float x = reelsConfig.SymbolSize.X - watermarkSize.Width;
                    float y = reelsConfig.SymbolSize.Y - watermarkSize.Height;
                    // With SymbolSize (200, 150) and size (40, 30), this gives (180, 135).
                    return new Vector2D(x + halfWatermarkWidth, y + halfWatermarkHeight);
                case IconWatermarksLocation.BottomLeft:
                    float yTemp = reelsConfig.SymbolSize.Y - watermarkSize.Height;
                    return new Vector2D(halfWatermarkWidth, yTemp + halfWatermarkHeight);
                default:
                    return Vector2D.Infinity;
            }
        }
    }
}
