/*
 * Supplies a long-icon enumerator sized from the slot's columns and rows. The initial reels are
 * converted with the same id rules that are applied to server responses.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game296.Slot
{
    internal class SoaringSpinsIconEnumeratorComponent : FreeSpinsTruncatedIconEnumeratorComponent
    {
        protected override IIconEnumerator CreateIconEnumerator()
        {
            return new LongIconEnumerator(Params.SlotColumns, Params.SlotRows, Params.LongIcons);
        }

        protected override List<List<int>> GetInitialReels()
        {
            return SoaringSpinsUtils.ReplaceWithValidIds(base.GetInitialReels());
        }
    }
}
