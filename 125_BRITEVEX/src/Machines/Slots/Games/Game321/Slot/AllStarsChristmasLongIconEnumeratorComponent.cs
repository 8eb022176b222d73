/*
 * Swaps the truncated free-spins icon enumerator for a LongIconEnumerator built from the slot's
 * columns, rows and long-icon settings.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.Slot
{
    using BRITEVEX.Machines.Slots.Components;
    using global::ReelsEngine;

    internal class AllStarsChristmasLongIconEnumeratorComponent : FreeSpinsTruncatedIconEnumeratorComponent
    {
        protected override IIconEnumerator CreateIconEnumerator()
        {
            return new LongIconEnumerator(Params.SlotColumns, Params.SlotRows, Params.LongIcons);
        }
    }
}
