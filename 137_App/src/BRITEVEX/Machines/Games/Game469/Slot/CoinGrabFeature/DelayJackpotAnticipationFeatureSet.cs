// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.DelayJackpotAnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class DelayJackpotAnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public DelayJackpotAnticipationFeatureSet() { }
        public DelayJackpotAnticipationFeatureSet(string arg0) { }
    }
}
