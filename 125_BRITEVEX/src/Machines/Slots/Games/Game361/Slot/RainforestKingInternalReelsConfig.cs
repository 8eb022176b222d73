/*
 * Replaces the base reel layout with one that has an extra symbol line and a slot height set to a
 * whole number of symbols. Both values are computed once in the constructor, and the overridden
 * properties return them.
 */
using System;
using Monosyne;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game361.Slot
{
    class RainforestKingInternalReelsConfig : InternalReelsConfig
    {
        private readonly Vector2D _slotSize;
        private readonly int _lineCount;

        public RainforestKingInternalReelsConfig(IReelsConfig config) : base(config, 0)
        {
            // Rounding the height ratio to two decimals before the ceiling keeps 3.004 from
            // becoming 4 lines; for a slot 480 high with 160-high symbols this gives 3 + 1 = 4.
            _lineCount = (int)Math.Ceiling(Math.Round((double)(config.SlotSize.Y / config.SymbolSize.Y), 2)) + 1;
            // The height is snapped to lineCount - 1 symbols, so the extra line is not part of the
            // slot size; in the 480/160 case it stays 480.
            _slotSize = new Vector2D(config.SlotSize.X, config.SymbolSize.Y * (_lineCount - 1));
        }

        public override int LineCount
        {
            get { return _lineCount; }
        }
        public override Vector2D SlotSize
        {
            get { return _slotSize; }
        }
    }
}
