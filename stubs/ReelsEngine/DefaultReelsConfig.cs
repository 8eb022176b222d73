// Stand-in for the reel engine's plain reel config (ReelsEngine.DefaultReelsConfig): the slot's size and its symbols' size,
// its reels (columns) and lines (rows), the offset and each reel's stop easing a machine sets.
using System;
using System.Collections.Generic;

namespace ReelsEngine
{
    public partial class DefaultReelsConfig : IReelsConfig
    {
        private readonly Dictionary<int, Func<float, float, float, float>> _stopEasings = new Dictionary<int, Func<float, float, float, float>>();

        public DefaultReelsConfig() { }

        public DefaultReelsConfig(global::Monosyne.Vector2D slotBoundingBox, global::Monosyne.Vector2D symbolsSize, int slotColumns, int slotRows)
        {
            SlotSize = slotBoundingBox;
            SymbolSize = symbolsSize;
            ReelCount = slotColumns;
            LineCount = slotRows;
        }

        public virtual global::BRITEVEX.Machines.Slots.Components.MultiEngine.SymbolTopMarginHolder ExtraSymbolOption { get; set; }
        public virtual global::Monosyne.Vector2D Offset { get; set; }
        public virtual int ReelCount { get; set; }
        public int LineCount { get; set; }
        public global::Monosyne.Vector2D SlotSize { get; set; }
        public global::Monosyne.Vector2D SymbolSize { get; set; }

        /// <summary>The easing a reel stops with (stored for the engine; the stand-in engine lands reels without easing).</summary>
        public virtual void SetStopEasing(int i, Func<float, float, float, float> getElasticEaseInOut) => _stopEasings[i] = getElasticEaseInOut;
    }
}
