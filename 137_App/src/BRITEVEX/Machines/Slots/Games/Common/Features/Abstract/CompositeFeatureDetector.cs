// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.CompositeFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class CompositeFeatureDetector
    {
        public CompositeFeatureDetector() { }
        public CompositeFeatureDetector(dynamic arg0) { }
        public CompositeFeatureDetector(dynamic mode, dynamic anyReturnsTrue) { }
        public CompositeFeatureDetector(dynamic or, global::BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab.SweetToothCoinsGrabFeatureDetector arg1, dynamic allReturnTrue) { }
        public CompositeFeatureDetector(dynamic or, dynamic arg1, global::BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.GrandSumoCoinGrabFeatureDetector arg2, dynamic arg3) { }
        public CompositeFeatureDetector(dynamic arg0, dynamic arg1, dynamic arg2, dynamic arg3, global::BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.ConditionMode anyReturnsTrue) { }
    }
}
