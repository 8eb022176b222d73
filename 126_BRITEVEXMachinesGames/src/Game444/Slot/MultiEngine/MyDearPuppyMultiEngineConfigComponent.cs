/*
 * Configures three reel engines over one 5x3 layout. The main field covers all five columns. A 1x3
 * field covers column 0, and a 4x3 field covers columns 1 to 4, so the two small fields together
 * tile the main area. Each engine also gets its field size, win-line mapping and slot parameters
 * by index. EnginesCount, the mapping list and _slotParams must stay the same length.
 */
using System.Collections.Generic;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Info;
using Rectangle = Monosyne.Rectangle;

namespace BRITEVEX.Machines.Games.Game444.Slot.MultiEngine
{
    public class MyDearPuppyMultiEngineConfigComponent : MultiEngineReelConfigComponent
    {
        /// <summary>
        /// This count must match the three entries in BuildMapping and _slotParams.
        /// </summary>
        public override int EnginesCount => 3;
        
        protected override SlotParams DefineSlotParams(int index)
        {
            // The index must be 0, 1 or 2, or the array access throws.
            return _slotParams[index];
        }

        protected override IReadOnlyList<MultiEngineReelMapping> BuildMapping()
        {
            var gameFieldSizes = MyDearPuppyConstants.GameFieldSizes;

            // Each mapping's rectangle, field size and win-line mapping use the same index as its
            // slot parameters. Reordering one list without the others mismatches the engines.
            return new List<MultiEngineReelMapping>
            {
                new MultiEngineReelMapping(
                    new Rectangle(0, 0, 5, 3),
                    gameFieldSizes[0],
                    MyDearPuppyConstants.WinLinesMapping[0]),
                new MultiEngineReelMapping( 
                    new Rectangle(0, 0, 1, 3),
                    gameFieldSizes[1],
                    MyDearPuppyConstants.WinLinesMapping[1]),
                new MultiEngineReelMapping(
                    new Rectangle(1, 0, 4, 3),
                    gameFieldSizes[2],
                    MyDearPuppyConstants.WinLinesMapping[2])
            };
        }

        /// <summary>
        /// Field initializers run before any constructor body, including the base one, so this
        /// array is ready even if the base class calls DefineSlotParams during construction.
        /// </summary>
        private readonly SlotParams[] _slotParams =
        {
            new SlotParams(3, 5), //Main game field
            new SlotParams(3, 1), //1x3 field
            new SlotParams(3, 4) //4x3 field
        };
    }
}
