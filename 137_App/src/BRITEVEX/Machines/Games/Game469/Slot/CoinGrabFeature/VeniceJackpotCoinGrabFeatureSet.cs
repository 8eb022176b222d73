// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.VeniceJackpotCoinGrabFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class VeniceJackpotCoinGrabFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public VeniceJackpotCoinGrabFeatureSet() { }
        public VeniceJackpotCoinGrabFeatureSet(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> personalJackpotKeysByMachineId) { }
    }
}
