/*
 * Internal reel configuration for the free-fall machine: it derives the line count from the slot
 * and symbol heights, adds no extra lines, and holds the stop easing back until halfway through.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Engine
{
    using global::ReelsEngine;

    using Vector2 = Monosyne.Vector2D;
    using Tweeners = Monosyne.Utils.Tweeners;

    internal class FreeFallInternalReelsConfig : InternalReelsConfig
    {
        #region Constructors

        public FreeFallInternalReelsConfig(IReelsConfig config) : base (config, 0)
        {
            // Rounds up so that a partly visible row still counts; for example, slot height 500
            // and symbol height 120 give 4.17, so 5 lines.
            this.lineCount = (int)System.Math.Ceiling(config.SlotSize.Y / config.SymbolSize.Y);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Holds the start value for the first half, then runs Back ease-in-out over the second
        /// half with time rescaled to 0..1; for example, time 0.75 becomes 0.5.
        /// </summary>
        public override System.Func<float, float, float, float> GetStopEasing(int reelIndex)
            => (time, start, dx) =>
                   time < 0.5f ? start : Tweeners.Back.EaseInOut((time - 0.5f) * 2, start, dx);

        #endregion

        #region Properties

        public override int LineCount => this.lineCount;

        public override int AdditionalLines => 0;

        #endregion

        #region Fields

        private int lineCount;

        #endregion
    }
}
