// The program's plain fake-reel icon enumerator provider
// (BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders.SymbolIconEnumeratorProvider), written from its
// callers: an enumerator of the machine's symbols over its columns and rows, with no correction of its own.
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders
{
    public class SymbolIconEnumeratorProvider : IconEnumeratorProviderBase
    {
        public override IIconEnumerator CreateIconEnumerator()
        {
            var slotParams = ConfigDataSource.SlotParams;
            return new SymbolEnumerator(slotParams.SlotColumns, slotParams.SlotRows, slotParams.Symbols, null);
        }
    }
}
