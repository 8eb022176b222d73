// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMappedIconModelFactory is used here but not held by this program.
// The machine's mapped icon model factory: the default icon model for its icon count, playing its icons' sounds by the sound mapping.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotMappedIconModelFactory : MappedIconModelFactory
    {
        public CashSlotMappedIconModelFactory(int iconCount, KeyValuePair<int, int>[] soundMapping)
            : base(new DefaultIconModelFactory(iconCount), null, soundMapping)
        {
        }
    }
}
