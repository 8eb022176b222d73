// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.MightySilverbackJackpotFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot
{
    public partial class MightySilverbackJackpotFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public MightySilverbackJackpotFeatureSet() { }
        public MightySilverbackJackpotFeatureSet(dynamic jackpotIds, global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, double> calculateWithInitialAmount) { }
    }
}
