// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.LastIconAnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class LastIconAnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public LastIconAnticipationFeatureSet() { }
        public LastIconAnticipationFeatureSet(string arg0) { }
    }
}
