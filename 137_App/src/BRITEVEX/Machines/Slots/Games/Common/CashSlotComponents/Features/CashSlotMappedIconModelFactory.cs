// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMappedIconModelFactory is used here but not held by this program.
// The machine's mapped icon model factory: the default icon model for its icon count, playing its icons' sounds by the sound mapping.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotMappedIconModelFactory : MappedIconModelFactory
    {
        /// <summary>
        /// The first number names the icon a mapped icon not found falls back to (492 calls it defaultIconId, the others
        /// pass their icon count or 100 by position); the icon model holds the icons up to it.
        /// </summary>
        public CashSlotMappedIconModelFactory(int defaultIconId, KeyValuePair<int, int>[] soundMapping)
            : base(new DefaultIconModelFactory(defaultIconId), null, soundMapping)
        {
        }
    }
}
