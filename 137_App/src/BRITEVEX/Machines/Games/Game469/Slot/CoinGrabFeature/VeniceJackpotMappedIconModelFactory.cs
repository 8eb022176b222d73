// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.VeniceJackpotMappedIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class VeniceJackpotMappedIconModelFactory
    {
        public VeniceJackpotMappedIconModelFactory() { }
        public VeniceJackpotMappedIconModelFactory(int arg0, global::System.Collections.Generic.KeyValuePair<int, int>[] soundMapping) { }
    }
}
