// Stand-in for the reel engine's internal reels config (ReelsEngine.InternalReelsConfig): the config the engine runs on,
// made from a machine's reels config (its reels, lines, sizes and offset) with the lines kept above the visible ones
// (AdditionalLines); each reel stops with a back ease (a machine's config may give another).
using System;
using Monosyne;

namespace ReelsEngine
{
    public class InternalReelsConfig : IReelsConfig
    {
        public InternalReelsConfig(IReelsConfig config, int additionalLines)
        {
            Config = config;
            AdditionalLines = additionalLines;
            LineCount = config?.LineCount ?? 0;
            ReelCount = config?.ReelCount ?? 0;
            Offset = config?.Offset ?? Vector2D.Zero;
            SlotSize = config?.SlotSize ?? Vector2D.Zero;
            SymbolSize = config?.SymbolSize ?? Vector2D.Zero;
        }

        /// <summary>The machine's reels config this one was made from.</summary>
        public IReelsConfig Config { get; }

        public virtual int AdditionalLines { get; set; }

        public virtual int LineCount { get; set; }

        public virtual Vector2D Offset { get; set; }

        public virtual int ReelCount { get; set; }

        public virtual Vector2D SlotSize { get; set; }

        public virtual Vector2D SymbolSize { get; set; }

        /// <summary>The reel's stop easing: (time 0..1, start, distance) to the position.</summary>
        public virtual Func<float, float, float, float> GetStopEasing(int reelIndex) =>
            (time, start, distance) => Monosyne.Utils.Tweeners.Back.EaseInOut(time, start, distance);
    }
}
