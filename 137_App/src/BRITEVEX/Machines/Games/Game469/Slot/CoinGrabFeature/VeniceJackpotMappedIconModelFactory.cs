// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.VeniceJackpotMappedIconModelFactory is used here but not held by this program.
// The machine's mapped icon model factory: the default icon model for its icon count, playing its icons' sounds by the sound mapping.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class VeniceJackpotMappedIconModelFactory : MappedIconModelFactory
    {
        public VeniceJackpotMappedIconModelFactory(int iconCount, KeyValuePair<int, int>[] soundMapping)
            : base(new DefaultIconModelFactory(iconCount), null, soundMapping)
        {
        }
    }
}
